/*
 * Builds the input control for one data field. The control is either sited in a Windows Forms
 * designer through an IDesignerHost or created directly with Activator when no host was given.
 * CreateCtl(FieldInfo, ...) reads the control kind from the ControlType string of the
 * panel-specific field object. It chooses an editor control for insert and update panels or a
 * search control for search panels, and asks NameCreation for a container-unique name when a host
 * exists. It then hands off to an Init helper, which creates the control through CreateCtl(Type,
 * string) and copies FieldInfo settings such as field name, type, enabled state, default value and
 * format onto it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel.Design;
using CoreBpm.Utility.CtlFactory;
using CoreBpmUtility.ExtendControl;
using Common.ExtendControl;

namespace CoreBpm.Utility.CtlFactory.ExtendControl
{
    using Control = System.Windows.Forms.Control;

    /// <summary>
    /// An instance made with the parameterless constructor leaves the host null, so it always
    /// creates controls through Activator and never names them through NameCreation.
    /// </summary>
    public class CreateControl
    {
        public CreateControl()
        {

        }

        public CreateControl(IDesignerHost Host)
        {
            _Host = Host;
        }
        /// <summary>
        /// Set only by the constructor and never changed afterwards, so each instance keeps one
        /// creation path for its whole life.
        /// </summary>
        private IDesignerHost _Host = null;
        public IDesignerHost DesignerHost
        {
            get
            {
                return _Host;
            }
        }

        /// <summary>
        /// With a host, only Control types that are not forms are created and anything else gives
        /// null. An empty name lets the host choose one, which is read back as the text before the
        /// first '[' in the control's string form. Without a host, the type needs a public
        /// parameterless constructor, and the control takes CtlName as its Name even when that is
        /// empty.
        /// </summary>
        public Control CreateCtl(Type controlType, string CtlName)
        {
            Control ctl = null;
            if (DesignerHost != null)
            {
                if (string.IsNullOrEmpty(CtlName))
                {
                    if (typeof(Control).IsAssignableFrom(controlType) && !typeof(Form).IsAssignableFrom(controlType))
                    {
                        ctl = DesignerHost.CreateComponent(controlType) as Control;
                        string[] ns = ctl.ToString().Split('[');
                        ctl.Name = ns[0].Trim();
                    }
                }
                else
                {
                    if (typeof(Control).IsAssignableFrom(controlType) && !typeof(Form).IsAssignableFrom(controlType))
                    {
                        ctl = DesignerHost.CreateComponent(controlType, CtlName) as Control;
                    }
                }
            }
            else
            {
                ctl = Activator.CreateInstance(controlType) as Control;
                ctl.Name = CtlName;
            }
            return ctl;
        }

        /// <summary>
        /// Returns null at once when FieldName is empty. Panel types other than insert, update and
        /// search skip the ControlType lookup and keep the TextBox default.
        /// </summary>
        public Control CreateCtl(FieldInfo fieldInfo, object dbField, PanelType ptype)
        {
            Control ctl = null;
            string newCtlName = string.Empty;
            if (string.IsNullOrEmpty(fieldInfo.FieldName))
            {
                return ctl;
            }
            
            FieldControlType ctlType = FieldControlType.TextBox;
            if (ptype == PanelType.InsertPanel)
            {
                AddField addField = dbField as AddField;
                // Enum.Parse throws if ControlType is null or not a FieldControlType member, and
                // dbField must match the panel type or the cast yields null.
                ctlType = (FieldControlType)Enum.Parse(typeof(FieldControlType), addField.ControlType);
            }
            else if (ptype == PanelType.UpdatePanel)
            {
                EditField edit = dbField as EditField;
                ctlType = (FieldControlType)Enum.Parse(typeof(FieldControlType), edit.ControlType);
            }
            else if (ptype == PanelType.SearchPanel)
            {
                QueryField query = dbField as QueryField;
                ctlType = (FieldControlType)Enum.Parse(typeof(FieldControlType), query.ControlType);
            }

            // NameCreation is consulted only with a host. Without one, newCtlName stays empty, the
            // helpers pass an empty name to CreateCtl(Type, string), and the Name assignments
            // after each helper are skipped. In every case, the type given to CreateName is the
            // type the helper then creates, so keep the two in step when changing a case.
            NameCreation nameCreation = new NameCreation();
            switch (ctlType)
            {
                case FieldControlType.DropDownList:
                    if (DesignerHost != null)
                    {
                        newCtlName = nameCreation.CreateName(DesignerHost.Container, typeof(CDropDownList), fieldInfo.FieldName);
                    }
                    // Each case passes the still-null ctl into its helper; the helpers called here
                    // ignore that argument and return the control they create.
                    ctl = InitDropDownList(fieldInfo, ctl, newCtlName);
                    if (!string.IsNullOrEmpty(newCtlName))
                    {
                        ctl.Name = newCtlName;
                    }
                    break;
                // For the time picker, date and numeric kinds, insert and update panels get the
                // field-bound editor control. The else branch is reached only for the search
                // panel, because other panel types were mapped to TextBox above; there a search
                // control receives the whole FieldInfo.
                case FieldControlType.CTimePicker:
                    if (ptype == PanelType.InsertPanel || ptype == PanelType.UpdatePanel)
                    {
                        if (DesignerHost != null)
                        {
                            newCtlName = nameCreation.CreateName(DesignerHost.Container, typeof(CTimePicker), fieldInfo.FieldName);
                        }
                        ctl = InitTimePicker(fieldInfo, ctl, newCtlName);
                        if (!string.IsNullOrEmpty(newCtlName))
                        {
                            ctl.Name = newCtlName;
                        }
                    }
                    else
                    {
                        if (DesignerHost != null)
                        {
                            newCtlName = nameCreation.CreateName(DesignerHost.Container, typeof(TimePickerControl), fieldInfo.FieldName);
                        }
                        ctl = InitSearchTimePicker(fieldInfo, ctl, newCtlName);
                        if (!string.IsNullOrEmpty(newCtlName))
                        {
                            ctl.Name = newCtlName;
                        }
                    }
                    
                    break;
                case FieldControlType.DateTime:
                    if (ptype == PanelType.InsertPanel || ptype == PanelType.UpdatePanel)
                    {
                        if (DesignerHost != null)
                        {
                            newCtlName = nameCreation.CreateName(DesignerHost.Container, typeof(CDateTime), fieldInfo.FieldName);
                        }
                        ctl = InitEditDateTime(fieldInfo, ctl, newCtlName);
                        if (!string.IsNullOrEmpty(newCtlName))
                        {
                            ctl.Name = newCtlName;
                        }
                    }
                    else
                    {
                        if (DesignerHost != null)
                        {
                            newCtlName = nameCreation.CreateName(DesignerHost.Container, typeof(DateTimeControl), fieldInfo.FieldName);
                        }
                        ctl = InitSearchDateTime(fieldInfo, ctl, newCtlName);
                        if (!string.IsNullOrEmpty(newCtlName))
                        {
                            ctl.Name = newCtlName;
                        }
                    }
                    break;

                case FieldControlType.NumericUpDown:
                    if (ptype == PanelType.InsertPanel || ptype == PanelType.UpdatePanel)
                    {
                        if (DesignerHost != null)
                        {
                            newCtlName = nameCreation.CreateName(DesignerHost.Container, typeof(CNumericUpDown), fieldInfo.FieldName);
                        }
                        ctl = InitEditNumeric(fieldInfo, ctl, newCtlName);
                        if (!string.IsNullOrEmpty(newCtlName))
                        {
                            ctl.Name = newCtlName;
                        }
                    }
                    else
                    {
                        if (DesignerHost != null)
                        {
                            newCtlName = nameCreation.CreateName(DesignerHost.Container, typeof(Common.ExtendControl.NumericControl), fieldInfo.FieldName);
                        }
                        ctl = InitSearchNumeric(fieldInfo, ctl, newCtlName);
                        if (!string.IsNullOrEmpty(newCtlName))
                        {
                            ctl.Name = newCtlName;
                        }
                    }

                    break;

                case FieldControlType.CheckBoxList:
                    if (DesignerHost != null)
                    {
                        newCtlName = nameCreation.CreateName(DesignerHost.Container, typeof(CCheckBoxList), fieldInfo.FieldName);
                    }
                    ctl = InitCheckBoxList(fieldInfo, ctl, newCtlName);
                    if (!string.IsNullOrEmpty(newCtlName))
                    {
                        ctl.Name = newCtlName;
                    }
                    break;

                case FieldControlType.TextBox:
                    if (DesignerHost != null)
                    {
                        newCtlName = nameCreation.CreateName(DesignerHost.Container, typeof(CTextBox), fieldInfo.FieldName);
                    }

                    ctl = InitTextBox(fieldInfo, ctl, newCtlName);
                    if (!string.IsNullOrEmpty(newCtlName))
                    {
                        ctl.Name = newCtlName;
                    }
                    break;
            }

            // Only a positive width overrides the control's default; zero or a negative width
            // leaves it as created.
            if (fieldInfo.Width > 0)
            {
                ctl.Width = fieldInfo.Width;
            }
            return ctl;
        }
        #region Control的属性赋值
        /// <summary>
        /// With Items present, ItemsType chooses between a check-box list and a drop-down, and any
        /// other ItemsType returns the ctl argument unchanged. Without Items a text box is made,
        /// and its Value is assigned DefaultValue even when that is null or empty.
        /// </summary>
        private Control InitEditString(FieldInfo fieldInfo, Control ctl, string ctlName)
        {
            if (fieldInfo.Items != null)
            {
                if (fieldInfo.ItemsType == ListControlType.CheckBoxList)
                {
                    // This check-box list is filled from FieldInfo.Items with the first entry
                    // selected, unlike InitCheckBoxList, which passes data source identifiers
                    // instead.
                    CCheckBoxList cb = CreateCtl(typeof(CCheckBoxList), ctlName) as CCheckBoxList;
                    cb.Items.AddRange(fieldInfo.Items.ToArray());
                    cb.SelectedIndex = 0;
                    cb.Enabled = fieldInfo.Enabled;
                    if (!string.IsNullOrEmpty(fieldInfo.DefaultValue))
                    {
                        cb.Value = fieldInfo.DefaultValue;
                    }
                    ctl = cb;
                }
                else if (fieldInfo.ItemsType == ListControlType.DropDownList)
                {
                    CDropDownList dp= CreateCtl(typeof(CDropDownList), ctlName) as CDropDownList;
                    // The placeholder item with an empty value goes in first, so SelectedIndex 0
                    // picks it unless a non-empty DefaultValue is then assigned to Value.
                    dp.Items.Add(new CListItem("--所有--", ""));
                    dp.Items.AddRange(fieldInfo.Items.ToArray());
                    dp.SelectedIndex = 0;
                    if (!string.IsNullOrEmpty(fieldInfo.DefaultValue))
                    {
                        dp.Value = fieldInfo.DefaultValue;
                    }
                    dp.Enabled = fieldInfo.Enabled;
                    ctl = dp;
                }
            }
            else
            {
                CTextBox txt = CreateCtl(typeof(CTextBox), ctlName) as CTextBox;
                txt.Enabled = fieldInfo.Enabled;
                txt.FieldName = fieldInfo.FieldName;
                txt.FieldType = fieldInfo.FieldType;
                if (fieldInfo.IsMultiLine)
                {
                    txt.Multiline = true;
                    txt.ScrollBars = ScrollBars.Vertical;
                    txt.Height = 80;
                }
                txt.Value = fieldInfo.DefaultValue;
                ctl = txt;
            }
            return ctl;
        }

        /// <summary>
        /// Maximum and Minimum are copied only when positive. A field whose bound is zero or
        /// negative therefore keeps the control's own limit; for example, MinValue -5 leaves the
        /// default minimum in place.
        /// </summary>
        private Control InitEditNumeric(FieldInfo fieldInfo, Control ctl, string ctlName)
        {
            CNumericUpDown numeric = CreateCtl(typeof(CNumericUpDown), ctlName) as CNumericUpDown;
            numeric.FieldName = fieldInfo.FieldName;
            numeric.FieldType = fieldInfo.FieldType;
            numeric.Enabled = fieldInfo.Enabled;

            if (fieldInfo.MaxValue > 0)
            {
                numeric.Maximum = fieldInfo.MaxValue;
            }
            if (fieldInfo.MinValue > 0)
            {
                numeric.Minimum = fieldInfo.MinValue;
            }
            if (!string.IsNullOrEmpty(fieldInfo.CustomFormat))
            {
                // Decimal places are the characters after the first dot, e.g. "0.00" gives 4 - 1 -
                // 1 = 2. A format with no dot gives 0.
                int pos = fieldInfo.CustomFormat.IndexOf(".");
                numeric.DecimalPlaces = pos < 0 ? 0 : fieldInfo.CustomFormat.Length - pos-1;
            }
            if (!string.IsNullOrEmpty(fieldInfo.DefaultValue))
            {
               numeric.Value = fieldInfo.DefaultValue;
            }
            ctl = numeric;
            return ctl;
        }

        private Control InitEditDateTime(FieldInfo fieldInfo, Control ctl, string ctlName)
        {
            CDateTime dp = CreateCtl(typeof(CDateTime), ctlName) as CDateTime;

            // Enabled is set through its TypeDescriptor property rather than by direct assignment.
            // For a control sited in a designer, this routes the value through any property the
            // designer puts in place of Enabled and raises the designer's change notification. The
            // helpers below that do the same rely on this too.
            System.ComponentModel.PropertyDescriptor propertyDescriptor = System.ComponentModel.TypeDescriptor.GetProperties(dp)["Enabled"];
            propertyDescriptor.SetValue(dp, fieldInfo.Enabled);


            // Format is forced to Custom whatever FieldInfo holds, so the field's CustomFormat
            // string alone decides the display pattern.
            dp.CustomFormat = fieldInfo.CustomFormat;
            dp.Format = DateTimePickerFormat.Custom;
            if (!string.IsNullOrEmpty(fieldInfo.DefaultValue))
            {
                dp.Value = fieldInfo.DefaultValue;
            }
            dp.FieldName = fieldInfo.FieldName;
            dp.FieldType = fieldInfo.FieldType;
            ctl = dp;
            return ctl;
        }

        /// <summary>
        /// Only the enabled state and field binding are copied; no default value or format is
        /// applied to the time picker.
        /// </summary>
        private Control InitTimePicker(FieldInfo fieldInfo, Control ctl, string ctlName)
        {
            CTimePicker tp = CreateCtl(typeof(CTimePicker), ctlName) as CTimePicker;

            System.ComponentModel.PropertyDescriptor propertyDescriptor = System.ComponentModel.TypeDescriptor.GetProperties(tp)["Enabled"];
            propertyDescriptor.SetValue(tp, fieldInfo.Enabled);

            tp.FieldName = fieldInfo.FieldName;
            tp.FieldType = fieldInfo.FieldType;

            ctl = tp;
            return ctl;
        }

        /// <summary>
        /// Starts with the same empty-valued placeholder as InitEditString's drop-down. It then
        /// adds two fixed items with values "1" and "0" when FieldInfo has no Items, or the
        /// supplied Items in their place.
        /// </summary>
        private Control InitBoolDropDownList(FieldInfo fieldInfo, Control ctl, string ctlName)
        {
            CDropDownList dp = CreateCtl(typeof(CDropDownList), ctlName) as CDropDownList;
            dp.Items.Add(new CListItem("--所有--", ""));
            if (fieldInfo.Items == null)
            {
                dp.Items.Add(new CListItem("是", "1"));
                dp.Items.Add(new CListItem("否", "0"));
            }
            else
            {
                dp.Items.AddRange(fieldInfo.Items.ToArray());
            }
            dp.SelectedIndex = 0;
            if (!string.IsNullOrEmpty(fieldInfo.DefaultValue))
            {
                dp.Value = fieldInfo.DefaultValue;
            }

            System.ComponentModel.PropertyDescriptor propertyDescriptor = System.ComponentModel.TypeDescriptor.GetProperties(dp)["Enabled"];
            propertyDescriptor.SetValue(dp, fieldInfo.Enabled);

            dp.FieldName = fieldInfo.FieldName;
            dp.FieldType = fieldInfo.FieldType;
            ctl = dp;
            return ctl;
        }


        /// <summary>
        /// No items are added here; the list gets the data source identifiers from FieldInfo, and
        /// DefaultValue is applied only when non-empty.
        /// </summary>
        private Control InitCheckBoxList(FieldInfo fieldInfo, Control ctl, string ctlName)
        {
            CCheckBoxList cb = CreateCtl(typeof(CCheckBoxList), ctlName) as CCheckBoxList;
            
            cb.FieldName = fieldInfo.FieldName;
            cb.FieldType = fieldInfo.FieldType;
            
            cb.DataSourceID = fieldInfo.DataSourceID;
            cb.DataSourceType = fieldInfo.DataSourceType;
            System.ComponentModel.PropertyDescriptor propertyDescriptor = System.ComponentModel.TypeDescriptor.GetProperties(cb)["Enabled"];
            propertyDescriptor.SetValue(cb, fieldInfo.Enabled);

            if (!string.IsNullOrEmpty(fieldInfo.DefaultValue))
            {
                cb.Value = fieldInfo.DefaultValue;
            }
            ctl = cb;
            return ctl;
        }
        /// <summary>
        /// DefaultValue is first applied only when non-empty. In the multi-line case it is assigned
        /// again, without that check, after height 80 and vertical scrolling are set.
        /// </summary>
        private Control InitTextBox(FieldInfo fieldInfo, Control ctl, string ctlName)
        {
            CTextBox txt = CreateCtl(typeof(CTextBox), ctlName) as CTextBox;
            if (!string.IsNullOrEmpty(fieldInfo.DefaultValue))
            {
                txt.Value = fieldInfo.DefaultValue;
            }
            System.ComponentModel.PropertyDescriptor propertyDescriptor = System.ComponentModel.TypeDescriptor.GetProperties(txt)["Enabled"];
            propertyDescriptor.SetValue(txt, fieldInfo.Enabled);

            txt.FieldName = fieldInfo.FieldName;
            txt.FieldType = fieldInfo.FieldType;
            if (fieldInfo.IsMultiLine)
            {
                txt.Multiline = true;
                txt.ScrollBars = ScrollBars.Vertical;
                txt.Height = 80;
                txt.Value = fieldInfo.DefaultValue;
            }
            ctl = txt;
            return ctl;
        }

        /// <summary>
        /// Value is assigned before the data source identifiers are copied. No items or placeholder
        /// are added, unlike in InitEditString and InitBoolDropDownList.
        /// </summary>
        private Control InitDropDownList(FieldInfo fieldInfo, Control ctl, string ctlName)
        {
            CDropDownList dp= CreateCtl(typeof(CDropDownList), ctlName) as CDropDownList;
            if (!string.IsNullOrEmpty(fieldInfo.DefaultValue))
            {
                dp.Value = fieldInfo.DefaultValue;
            }
            dp.FieldName = fieldInfo.FieldName;
            dp.FieldType = fieldInfo.FieldType;
            System.ComponentModel.PropertyDescriptor propertyDescriptor = System.ComponentModel.TypeDescriptor.GetProperties(dp)["Enabled"];
            propertyDescriptor.SetValue(dp, fieldInfo.Enabled);

            dp.DataSourceID = fieldInfo.DataSourceID;
            dp.DataSourceType = fieldInfo.DataSourceType;
            ctl = dp;
            return ctl;
        }

        /// <summary>
        /// Search controls receive the whole FieldInfo object rather than separate field name and
        /// type. The format is copied as given, and the default only when non-empty.
        /// </summary>
        private Control InitSearchDateTime(FieldInfo fieldInfo, Control ctl, string ctlName)
        {
            DateTimeControl dp = CreateCtl(typeof(DateTimeControl), ctlName) as DateTimeControl;
            dp.FieldInfo = fieldInfo;

            System.ComponentModel.PropertyDescriptor propertyDescriptor = System.ComponentModel.TypeDescriptor.GetProperties(dp)["Enabled"];
            propertyDescriptor.SetValue(dp, fieldInfo.Enabled);
            
            dp.CustomFormat = fieldInfo.CustomFormat;
            if (!string.IsNullOrEmpty(fieldInfo.DefaultValue))
            {
                dp.DefaultValue = fieldInfo.DefaultValue;
            }

            ctl = dp;
            return ctl;
        }

        private Control InitSearchTimePicker(FieldInfo fieldInfo, Control ctl, string ctlName)
        {
            TimePickerControl dp = CreateCtl(typeof(TimePickerControl), ctlName) as TimePickerControl;
            dp.FieldInfo = fieldInfo;

            System.ComponentModel.PropertyDescriptor propertyDescriptor = System.ComponentModel.TypeDescriptor.GetProperties(dp)["Enabled"];
            propertyDescriptor.SetValue(dp, fieldInfo.Enabled);

            ctl = dp;
            return ctl;
        }

        /// <summary>
        /// Bounds follow the positive-only rule of InitEditNumeric but go to MaxValue and MinValue.
        /// The format is handed over whole as CustomFormat instead of being turned into a
        /// decimal-place count.
        /// </summary>
        private Control InitSearchNumeric(FieldInfo fieldInfo, Control ctl, string ctlName)
        {     
            NumericControl numeric = CreateCtl(typeof(NumericControl), ctlName) as NumericControl;

            System.ComponentModel.PropertyDescriptor propertyDescriptor = System.ComponentModel.TypeDescriptor.GetProperties(numeric)["Enabled"];
            propertyDescriptor.SetValue(numeric, fieldInfo.Enabled);
           
            numeric.FieldInfo = fieldInfo;
            numeric.CustomFormat = fieldInfo.CustomFormat;
            if (!string.IsNullOrEmpty(fieldInfo.DefaultValue))
            {
                numeric.DefaultValue = fieldInfo.DefaultValue;
            }

            if (fieldInfo.MaxValue > 0)
            {
                numeric.MaxValue = fieldInfo.MaxValue;
            }

            if (fieldInfo.MinValue > 0)
            {
                numeric.MinValue = fieldInfo.MinValue;
            }
            ctl = numeric;
            return ctl;
        }

        #endregion
}
}
