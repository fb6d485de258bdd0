/*
 * Places new controls onto a form or designer surface and lays out existing ones. The string
 * overloads resolve a type name through CoreControl.GetControl and then hand off to one of two
 * AddControl(Control, ...) overloads. Those apply CoreControl.SetControlAttribute, set the caption
 * and give tab controls two default pages. The placement overload also names the control with the
 * first free numbered suffix on the form and drops it into the inner container of a group box or
 * tab control at a converted screen point. ControlAutoArrange moves a container's children onto a
 * fixed grid.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using System.Reflection;

namespace CoreBpm.Utility.Control
{
    public class Common
    {

        /// <summary>
        /// Finds the lowest suffix i from 1 to 99 for which the naming prefix of the control's type
        /// plus i matches no control anywhere in the form, nested children included. If every
        /// suffix up to 99 is taken, the loop ends without a match and "1" is returned.
        /// </summary>
        public static string GetControlIndex(Form f, System.Windows.Forms.Control ctl)
        {
            int index = 1;
            for (int i = 1; i < 100; i++)
            {
                string name = CoreControl.GetControlNaming(ctl.GetType().Name) + i.ToString();
                System.Windows.Forms.Control[] ctls = f.Controls.Find(name, true);
                if (ctls.Length == 0)
                {
                    index = i;
                    break;
                }
            }
            return index.ToString();
        }

        public static void ControlAutoArrange(System.Windows.Forms.Control parentCtl)
        {
            int total = 0;
            // Types are matched by exact type name, so children are arranged inside the expandable
            // panel or the currently selected tab page; a subclass with another name is treated as
            // a plain container.
            if (parentCtl.GetType().Name == "UltraExpandableGroupBox")
            {
                parentCtl = (parentCtl as UltraExpandableGroupBox).Panel;
            }
            else if (parentCtl.GetType().Name == "TabControl")
            {
                parentCtl = (parentCtl as TabControl).SelectedTab;
            }
            total = parentCtl.Controls.Count;
            int index = 0;
            foreach (System.Windows.Forms.Control ctl in parentCtl.Controls)
            {
                ctl.Location = GetControlPoint(index++, total);
            }
        }

        /// <summary>
        /// Lays cells out four per row, 155 pixels apart across and 30 apart down, from an offset
        /// of (10, 5). For example, index 5 is column 1, row 1: x = 10 + 155 = 165, y = 5 + 30 =
        /// 35.
        /// </summary>
        private static Point GetControlPoint(int index,int count)
        {
            int x = 0, y = 0;
            x = 10 + (index % 4) * 155;
            y = 5 + (index / 4) * 30;   
            return new Point(x, y);
        }

        public static System.Windows.Forms.Control AddControl(string controlName, System.Windows.Forms.Control pctl, Form pf, Point pt)
        {
            return AddControl(controlName, pctl, pf, pt, "");
        }

        
        /// <summary>
        /// A blank type name, a null container or a null form each throw before any control is
        /// resolved.
        /// </summary>
        public static System.Windows.Forms.Control AddControl(string controlName,System.Windows.Forms.Control pctl, Form pf, Point pt, string text)
        {
            if (controlName.Trim().Length == 0)
            {
                throw new Exception("未输入控件类型名！");
            }
            if (pctl == null)
            {
                throw new Exception("未找到父容器！");
            }
            if (pf == null)
            {
                throw new Exception("未找到父窗体！");
            }
            System.Windows.Forms.Control ctl = CoreControl.GetControl(controlName);
            if (ctl == null)
            {
                throw new Exception("未找到对应的控件！");
            }

            return AddControl(ctl, pctl, pf, pt, text);
        }

        /// <summary>
        /// The text is used twice: as the component name given to the designer host, and as the
        /// caption set by AddControl(Control, string). Only the type of the control from
        /// CoreControl.GetControl is kept; the host creates a fresh instance of that type.
        /// </summary>
        public static System.Windows.Forms.Control AddControl(string controlName, string text, IDesignerHost host)
        {
            System.Windows.Forms.Control ctl = CoreControl.GetControl(controlName);
            // An unknown name leaves ctl null, so the message below is thrown.
            if (ctl != null) ctl = CreateControl(ctl.GetType(), text, host);
            
            if (ctl == null)
            {
                throw new Exception("未找到对应的控件！");
            }
         
            return AddControl(ctl, text);
        }

        /// <summary>
        /// Only Control types that are not forms are created through the host, so they are sited in
        /// the design container; any other type gives null. The host's chosen name is read back as
        /// the part of the control's string form before the first '['.
        /// </summary>
        private static System.Windows.Forms.Control CreateControl(Type controlType, IDesignerHost host)
        {
            System.Windows.Forms.Control ctl = null;
            if (typeof(System.Windows.Forms.Control).IsAssignableFrom(controlType) && !typeof(Form).IsAssignableFrom(controlType))
            {
                ctl = host.CreateComponent(controlType) as System.Windows.Forms.Control;
                string[] ns = ctl.ToString().Split('[');
                ctl.Name = ns[0].Trim();
            }
            return ctl;
        }

        private static System.Windows.Forms.Control CreateControl(Type controlType, string ctlName, IDesignerHost host)
        {
            System.Windows.Forms.Control ctl = null;
            if (typeof(System.Windows.Forms.Control).IsAssignableFrom(controlType) && !typeof(Form).IsAssignableFrom(controlType))
            {
                ctl = host.CreateComponent(controlType, ctlName) as System.Windows.Forms.Control;
            }
            return ctl;
        }

        public static System.Windows.Forms.Control AddControl(System.Windows.Forms.Control ctl, System.Windows.Forms.Control pctl, Form pf, Point pt, string text)
        {
            // SetControlAttribute takes ctl by ref, so the instance used from here on may differ
            // from the one passed in.
            CoreControl.SetControlAttribute(ref ctl);
            // The suffix search covers the whole form, not just the target container, so numbered
            // names stay unique form-wide.
            ctl.Name = CoreControl.GetControlNaming(ctl.GetType().Name) + Common.GetControlIndex(pf, ctl);
            // 设置标签或按钮属性
            if (text.Length > 0)
                if (ctl.GetType().FullName.Equals(typeof(DateTimePicker).FullName))
                {
                }
                else if (ctl.GetType().IsSubclassOf(typeof(CoreUserControlBase)))
                {
                    (ctl as CoreUserControlBase).Caption = text;
                }
                else
                {
                    // Reached only for non-empty text when the control is neither exactly a
                    // DateTimePicker, which takes no text, nor a CoreUserControlBase subclass,
                    // which gets it as Caption.
                    ctl.Text = text;
                }

            // Tab控件添加默认标签页
            if (ctl.GetType().FullName.Equals(typeof(TabControl).FullName))
            {
                (ctl as TabControl).TabPages.Add("TabPage1");
                (ctl as TabControl).TabPages.Add("TabPage2");
            }
            // The target container is resolved as in ControlAutoArrange. The screen point pt is
            // then converted into that container's client coordinates, and the location is set
            // before the control is added.
            if (pctl.GetType().Name.Equals("UltraExpandableGroupBox"))
            {
                pctl = (pctl as UltraExpandableGroupBox).Panel;
            }
            else if (pctl.GetType().Name.Equals("TabControl"))
            {
                pctl = (pctl as TabControl).SelectedTab;
            }
            // 设置控件位置
            ctl.Location = pctl.PointToClient(pt);
            // 将控件添加至父容器
            pctl.Controls.Add(ctl);
            ctl.Select();
            return ctl;
        }

        /// <summary>
        /// Same caption and tab-page handling as the placement overload, but no name, location or
        /// parent is set; the caller must add the control to a container.
        /// </summary>
        public static System.Windows.Forms.Control AddControl(System.Windows.Forms.Control ctl,  string text)
        {
            CoreControl.SetControlAttribute(ref ctl);
            
            // 设置标签或按钮属性
            if (text.Length > 0)
                if (ctl.GetType().FullName.Equals(typeof(DateTimePicker).FullName))
                {
                }
                else if (ctl.GetType().IsSubclassOf(typeof(CoreUserControlBase)))
                {
                    (ctl as CoreUserControlBase).Caption = text;
                }
                else
                {
                    ctl.Text = text;
                }

            // Tab控件添加默认标签页
            if (ctl.GetType().FullName.Equals(typeof(TabControl).FullName))
            {
                (ctl as TabControl).TabPages.Add("TabPage1");
                (ctl as TabControl).TabPages.Add("TabPage2");
            }
            ctl.Select();
            return ctl;
        }
     
    }
}
