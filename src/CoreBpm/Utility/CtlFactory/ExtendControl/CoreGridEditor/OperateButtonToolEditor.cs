/*
 * Property-grid editor for a List<GridToolItemProperty>. It opens a modal ListEditorDialog over
 * the current list and, on OK, replaces the property value with the dialog's items. New entries
 * start as an enabled button named tsbCustom. The predicate passed to the dialog allows every
 * property of an item without isDefault set, but only Enable of a default item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using CoreBpm.Utility.Control;

namespace CoreBpm.Utility.CtlFactory.ExtendControl.CoreGridEditor
{
    /// <summary>
    /// 表格操作栏按钮编辑器。默认按钮只能启用或停用；自定义按钮可以增删，设置名称、文本和是否启用。
    /// </summary>
    public class OperateButtonToolEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Without a context or component instance the base style applies, and the property
            // grid shows no dialog button.
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle(context);
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context != null && context.Instance != null && provider != null
                && provider.GetService(typeof(IWindowsFormsEditorService)) != null)
            {
                ListEditorDialog dialog = new ListEditorDialog((List<GridToolItemProperty>)value, "Text",
                    () => new GridToolItemProperty { Name = "tsbCustom", Text = "按钮", Enable = true },
                    (item, propertyName) => !((GridToolItemProperty)item).isDefault || propertyName == "Enable");
                dialog.Text = "操作栏按钮";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    return dialog.GetItems<GridToolItemProperty>();
                }
            }
            // Cancel, a missing context or a missing editor service returns the original value,
            // leaving the property unchanged.
            return value;
        }
    }
}
