/*
 * Lets a property grid edit a Verification value in a modal dialog. GetEditStyle asks for a modal
 * editor only when the grid supplies an instance. EditValue then gets the editor service from the
 * provider and opens VerificationEditorDialog on the current value. It returns the dialog's result
 * on OK and the incoming value otherwise.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace CoreBpm.Utility.Control
{
    /// <summary>
    /// 验证属性编辑器。
    /// </summary>
    public class VerificationEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle(context);
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            //IWindowsFormsEditorService 弹出编辑用的窗体风格的编辑器
            IWindowsFormsEditorService edSvc = null;
            if (context != null  && context.Instance != null && provider != null)
            {
                edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (edSvc != null)
                {
                    Verification verif = null;
                    // A null property gets a fresh Verification, so the dialog always has an
                    // object to edit.
                    if (value == null)
                    {
                        verif = new Verification();
                    }
                    else
                    { verif = (Verification)value; }
                    using (VerificationEditorDialog dialog = new VerificationEditorDialog(verif))
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // A result with no verifyRules is stored as null, so an empty rule set
                        // leaves the property unset rather than holding an empty object.
                        if (dialog.verifiCation.verifyRules == null)
                        {
                            value = null;
                        }
                        else
                        {
                            value = dialog.verifiCation;
                        }

                        return value;
                    }
                }
            }

            // Reached on Cancel, when there is no context or instance, or when the editor service
            // is missing; the value goes back unchanged.
            return value;

        }

    }
}
