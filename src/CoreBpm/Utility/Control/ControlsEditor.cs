/*
 * Property-grid drop-down editors that let the user pick a name from the DataBaseParameter being
 * edited. The base editor lists ParentControls. The subclass changes only the list source by
 * overriding GetNames and keeps the same drop-down flow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace CoreBpm.Utility.Control
{
    /// <summary>
    /// 从 DataBaseParameter.ParentControls 中选一个控件名
    /// </summary>
    public class ControlsEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// 在下拉列表中选择；没有选中时返回原值
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            DataBaseParameter parameter = context == null ? null : context.Instance as DataBaseParameter;
            IWindowsFormsEditorService edSvc = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            // Without a DataBaseParameter instance or the editor service, the value comes back
            // unchanged, so editing does nothing.
            if (parameter == null || edSvc == null) return value;

            ListBox list = new ListBox();
            list.Items.AddRange(GetNames(parameter).ToArray());
            // Preselects the current value. If that value is not in the list, nothing is selected.
            list.SelectedItem = value;
            // A click closes the drop-down. DropDownControl blocks until it is closed.
            list.Click += delegate { edSvc.CloseDropDown(); };
            edSvc.DropDownControl(list);
            // When nothing is selected, for example after closing without a click on a name, the
            // original value is kept.
            return list.SelectedItem ?? value;
        }

        protected virtual List<string> GetNames(DataBaseParameter parameter)
        {
            return parameter.ParentControls;
        }
    }

    /// <summary>
    /// 从 DataBaseParameter.ControlEvents 中选一个事件名
    /// </summary>
    public class EventsEditors : ControlsEditor
    {
        protected override List<string> GetNames(DataBaseParameter parameter)
        {
            return parameter.ControlEvents;
        }
    }
}
