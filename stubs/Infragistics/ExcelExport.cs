// Stand-in for the Infragistics controls, written for this project: the Excel exporter of
// Infragistics.Win.UltraWinGrid.ExcelExport, writing tab-separated text that Excel opens.
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
    public class UltraGridExcelExporter : Component
    {
        public UltraGridExcelExporter(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// Writes the header captions of the visible columns, then the cell texts of each row.
        /// </summary>
        public void Export(UltraGrid grid, string fileName)
        {
            List<string> lines = grid.GetTextLines().ConvertAll(cells => string.Join("\t", cells));
            File.WriteAllLines(fileName, lines, Encoding.Unicode);
        }
    }
}
