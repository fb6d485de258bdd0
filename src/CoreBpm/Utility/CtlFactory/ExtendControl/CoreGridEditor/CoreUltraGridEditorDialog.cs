/*
 * Two ListEditorDialog subclasses edit lists of Legend and ColumnWidth entries, both passing the
 * property name ColumnText, and read the edited list back through GetItems. The legend dialog
 * supplies a lambda that creates new Legend entries. The column width dialog passes null in that
 * place, and both pass null as the last argument.
 */
using System.Collections.Generic;
using CoreBpm.Utility.Control;

namespace CoreBpm.Utility.CtlFactory.ExtendControl.CoreGridEditor
{
    /// <summary>
    /// 图例编辑对话框：列名、显示文本和颜色
    /// </summary>
    public class CoreUltraGridEditorDialog : ListEditorDialog
    {
        public CoreUltraGridEditorDialog(List<Legend> legends)
            : base(legends, "ColumnText", () => new Legend(), null)
        {
            Text = "图例";
        }

        public List<Legend> GridLegends
        {
            get { return GetItems<Legend>(); }
        }
    }

    /// <summary>
    /// 列宽编辑对话框：列名和标题不变，只改宽度
    /// </summary>
    public class CoreUltraGridColumnWidthEditorDialog : ListEditorDialog
    {
        public CoreUltraGridColumnWidthEditorDialog(List<ColumnWidth> columnWidths)
            : base(columnWidths, "ColumnText", null, null)
        {
            Text = "列宽";
        }

        public List<ColumnWidth> GridColumnWidths
        {
            get { return GetItems<ColumnWidth>(); }
        }
    }
}
