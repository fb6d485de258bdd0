// Stand-in for the Infragistics controls, written for this project: the print preview dialog of
// Infragistics.Win.Printing, on the WinForms print preview.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.Printing
{
    public class UltraPrintPreviewDialog : PrintPreviewDialog
    {
        public UltraPrintPreviewDialog(IContainer container)
        {
            container.Add(this);
        }
    }
}
