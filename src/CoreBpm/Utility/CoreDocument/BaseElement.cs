/*
 * Wraps a WinForms control as a page element that code can read and drive. For controls
 * implementing IControl, the constructor snapshots Text, Value and FieldName into fields and into
 * a DataObject; for other controls these stay null. attr reads or writes any public property of
 * the control by reflection. bind hooks one of the control's events to a named method through
 * CoreEventProxy.
 */
using System;
using System.Windows.Forms;
using System.Data;
using CoreBpm.Utility.Data;
using CoreBpmUtility.FmTemplate;
using CoreBpmUtility;
using CoreBpmUtility.ExtendControl;
using System.Reflection;
using Infragistics.Win.UltraWinGrid;
using CoreBpm.Utility.CtlFactory.ExtendControl.SearchControl;
using DataObject = CoreBpm.Utility.Data.DataObject;

namespace CoreBpm.Utility.CoreDocument
{
    /// <summary>
    /// 页面元素
    /// </summary>
    public class BaseElement
    {
        private System.Windows.Forms.Control m_Control;
        private object m_text;
        private object m_value;
        private string m_fieldName;
        private DataObject m_DataObject;

        public System.Windows.Forms.Control Control {
            get { return m_Control; }
        }
        
        /// <summary>
        /// The values are captured once here, so later changes to the control do not show in Txt,
        /// Val or DataObject.
        /// </summary>
        public BaseElement(System.Windows.Forms.Control ctl)
        {
            m_Control = ctl;
            IControl iCtl = ctl as IControl;
            if (iCtl != null)
            {
                m_text = iCtl.Text;
                m_value = iCtl.Value;
                m_fieldName = iCtl.FieldName;
                m_DataObject = new DataObject();
                m_DataObject.Name = iCtl.FieldName;
                m_DataObject.Value = iCtl.Value;
            }
        }



        public object Txt
        {
            get { return m_text;}
        }

        public object Val
        {
            get { return m_value; }
        }

        public string FieldName {
            get { return m_fieldName; }
        }

        /// <summary>
        /// Builds a new BaseElements on every access instead of caching one.
        /// </summary>
        public BaseElements ChildElements {
            get {
                return new BaseElements(this.Control);
            }
        }

        public DataObject DataObject {
            get { return m_DataObject; }
        }

        public object attr(string name)
        {
            System.Windows.Forms.Control ctl = this.Control;
            // The lookup is by exact property name on the control's runtime type, and an unknown
            // name raises an exception that carries the name.
            PropertyInfo pi = ctl.GetType().GetProperty(name);
            if (pi == null)
            {
                throw new Exception(string.Format("属性{0}不正确。", name));
            }
            return pi.GetValue(ctl,null);
        }

        public void attr(string key, object value)
        {
            System.Windows.Forms.Control ctl = this.Control;
            PropertyInfo pi = ctl.GetType().GetProperty(key);
            if (pi == null)
            {
                throw new Exception(string.Format("属性{0}不正确。", key));
            }
            // Checking CanWrite first gives a message naming the read-only property instead of a
            // reflection error from SetValue.
            if (!pi.CanWrite)
            {
                throw new Exception(string.Format("属性{0}只读，不能赋值。", key));
            }
            pi.SetValue(ctl, value, null);

        }

        /// <summary>
        /// 绑定控件事件
        /// </summary>
        public void bind(object obj,string eventName, string methodName)
        {
            // Each call creates its own proxy, so binding the same event twice registers two
            // handlers.
            CoreEventProxy cep = new CoreEventProxy(obj);
            cep.RegisterTrigger(this.Control, eventName, methodName);
        }

    }


}
