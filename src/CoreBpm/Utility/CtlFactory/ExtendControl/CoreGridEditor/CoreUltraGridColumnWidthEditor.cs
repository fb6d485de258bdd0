/*
 * Supplies a design-time property editor that opens a modal dialog seeded with a CoreUltraGrid's
 * current ColumnWidth. When the user confirms with OK, it returns the dialog's GridColumnWidths as
 * the new property value. The dialog opens only when the context, its instance and the editor
 * service are all present.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace CoreBpm.Utility.CtlFactory.ExtendControl.CoreGridEditor
{
    /// <summary>
    /// CoreUltraGrid控件编辑器
    /// </summary>
    public class CoreUltraGridColumnWidthEditor : UITypeEditor
    {

        /// <summary>
        /// 编辑样式为模式窗口
        /// </summary>
        /// <param name="context">当前编辑器提供上下文关系</param>
        /// <returns>编辑器样式</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Without a component instance there is no grid to read widths from, so no modal style
            // is announced.
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.Modal;
            }

            return base.GetEditStyle(context);
        }
        /// <summary>
        /// 创建自定义编辑器
        /// </summary>
        /// <param name="context">设计环境上下文关系</param>
        /// <param name="provider">IServicceProvider</param>
        /// <param name="value">编辑器值</param>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            //创建编辑服务
            System.Windows.Forms.Design.IWindowsFormsEditorService edSvc = null;
            //判断上下文是否有效
            if (context != null && context.Instance != null && provider != null)
            {
                //取得编辑器对话框处理服务 
                edSvc = (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
                //是否正常取得编辑器对话框处理服务
                if (edSvc != null)
                {
                    //取得当前编辑实例
                    CoreUltraGrid currentControl = (CoreUltraGrid)context.Instance;
                    //创建编辑器对话框
                    using (CoreUltraGridColumnWidthEditorDialog dlg = new CoreUltraGridColumnWidthEditorDialog(currentControl.ColumnWidth))
                    //弹出编辑器对话框
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        //编辑器返回值
                        value = dlg.GridColumnWidths;

                        return value;
                    }
                }
            }

            // A missing service, a missing instance or any dialog result other than OK falls
            // through to here, so the property keeps its incoming value.
            return value;

        }
    }

}
