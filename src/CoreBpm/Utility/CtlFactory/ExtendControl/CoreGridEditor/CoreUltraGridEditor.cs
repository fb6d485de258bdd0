/*
 * Lets a property grid edit a CoreUltraGrid's legend settings in a modal dialog. The modal style
 * is offered only when a component instance is present. EditValue then casts that instance to
 * CoreUltraGrid, seeds the dialog from its GridLegend and returns the dialog's GridLegends on OK.
 * Any other dialog result, or a missing editor service, returns the incoming value unchanged.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;


namespace CoreBpm.Utility.CtlFactory.ExtendControl.CoreGridEditor
{
    public class CoreUltraGridEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle(context);
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService editorService = null;
            if (context != null && context.Instance != null && provider != null)
            {
                editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (editorService != null)
                {
                    CoreUltraGrid grid = (CoreUltraGrid)context.Instance;
                    // The using statement covers the following if, so the dialog is disposed only
                    // after its result and GridLegends have been read.
                    using (CoreUltraGridEditorDialog dialog = new CoreUltraGridEditorDialog(grid.GridLegend))
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        value = dialog.GridLegends;
                        return value;
                    }
                }
            }
            return value;
        }
    }
}
