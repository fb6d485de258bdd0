/*
 * Wraps a control's child controls and hands each one back as a new BaseElement. Children can be
 * looked up by index, by key, or by a name search that can include nested descendants.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CoreBpmUtility.ExtendControl;
using CoreBpm.Utility.CtlFactory.ExtendControl;

namespace CoreBpm.Utility.CoreDocument
{
    using Control = System.Windows.Forms.Control;

	public class BaseElements
	{
        private Control m_Control;
        private Control.ControlCollection m_ControlCollection;
        public BaseElements(Control ctl)
        {
            m_Control=ctl;
            m_ControlCollection = m_Control.Controls;
        }
        public Control.ControlCollection ControlCollection
        {
            get { return m_ControlCollection; }
        }
        public BaseElement[] FindElements(string key, bool searchAllChildren)
        {
            // Controls.Find matches on control Name and includes nested controls when
            // searchAllChildren is true. The result is empty when nothing matches.
            Control[] ctls = m_Control.Controls.Find(key, searchAllChildren);
            List<BaseElement> CtlList = new List<BaseElement>();
            BaseElement element;
            foreach (Control ctl in ctls)
            {
                element = ControlToBaseElement(ctl);
                CtlList.Add(element);
            }
            return CtlList.ToArray();
        }

        public BaseElement this[int index]
        {
            get
            {
                Control ctl = ControlCollection[index];
                return ControlToBaseElement(ctl);
            }
        }
        public BaseElement this[string key]
        {
            get 
            {
                // The string indexer of ControlCollection gives null when no child has that key.
                // That null is passed on to the wrapper as it is.
                Control ctl = ControlCollection[key];
                return ControlToBaseElement(ctl);
            }
        }
        private BaseElement ControlToBaseElement(Control ctl) 
        {
            // Every call makes a new wrapper, so two lookups of the same control return different
            // BaseElement objects.
            return new BaseElement(ctl);
        }
        
    }
}
