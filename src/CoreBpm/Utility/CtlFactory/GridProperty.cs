/*
 * Holds serializable settings objects for an Infragistics grid: toolbar items, totals, per-column
 * header layout and summary, legend columns, and column widths. It also defines an event argument
 * that carries a name.
 */
#region 引用的命名空间
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
#endregion


namespace CoreBpm.Utility.CtlFactory
{
    public class CustomClickEventArgs : System.EventArgs
    {
        public string _name;
        public CustomClickEventArgs(string name)
        {
            _name = name;
        }
    }
    #region 工具条Item类
    /// <summary>
    /// Describes one toolbar item by key, display text, enabled state and default flag.
    /// </summary>
    [System.Serializable]
    public class GridToolItemProperty
    {
        private string key;//键
        /// <summary>
        /// 工具条Item的键。
        /// </summary>
        public string Name
        {
            get { return key; }
            set { key = value; }
        }
        private string text;//工具条Item名称
        /// <summary>
        /// 工具条显示时的名称文本。
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        private bool enable;//是否启用
        /// <summary>
        /// 表示是否启用。
        /// </summary>
        public bool Enable
        {
            get { return enable; }
            set { enable = value; }
        }
        private bool defaultItem;
        /// <summary>
        /// 系统默认的工具条图标
        /// </summary>
        [System.ComponentModel.Browsable(false)]  
        public bool isDefault
        {
            get { return defaultItem; }
            set { defaultItem = value; }
        }
    }
    #endregion

    #region 工具条设置
    [System.Serializable]
    public class GridTotalProperty
    {
        /// <summary>
        /// Pairs a column with the summary type to compute for it.
        /// </summary>
        public string ColumnName;
        public SummaryType Type;
    }
    #endregion

    /// <summary>
    /// 表格头部属性
    /// </summary>
    [System.Serializable]
    public class GridHeaderProperty
    {
        /// <summary>
        /// 列名称
        /// </summary>
        public string ColumnName = string.Empty;
        /// <summary>
        /// 列显示格式
        /// </summary>
        public string Format = string.Empty;
        /// <summary>
        /// 表格Cell的宽度
        /// </summary>
        public int Width = -1;
        /// <summary>
        /// 标签的显示位置
        /// </summary>
        public LabelPosition LablePosition = LabelPosition.Default;
        /// <summary>
        /// 单元格所在列的origin值。
        /// </summary>
        public int OriginX = -1;
        /// <summary>
        /// 单元格所在行的origin值。
        /// </summary>
        public int OriginY = -1;
        /// <summary>
        /// 表格水平方向的单元格数目
        /// </summary>
        public int SpanX = -1;
        /// <summary>
        /// 表格竖直方向的单元格数目
        /// </summary>
        public int SpanY = -1;

        /// <summary>
        /// These defaults remain in place when the column has no summary.
        /// </summary>
        public bool IsSummary = false;
        public SummaryType SummaryType = SummaryType.Count;
        public string DisplayFormat = string.Empty;
        public SummaryPosition SummaryPosition = SummaryPosition.UseSummaryPositionColumn;

        public GridHeaderProperty()
        { }

        public GridHeaderProperty(UltraGridColumn ugc)
        {
            this.ColumnName = ugc.Key;
            this.Format = ugc.Format;
            // Size, position and span are copied from the column's row-layout info, so the object
            // records the column's place in the row layout.
            this.Width = ugc.RowLayoutColumnInfo.PreferredCellSize.Width;
            this.LablePosition = ugc.RowLayoutColumnInfo.LabelPosition;
            this.OriginX = ugc.RowLayoutColumnInfo.OriginX;
            this.OriginY = ugc.RowLayoutColumnInfo.OriginY;
            this.SpanX = ugc.RowLayoutColumnInfo.SpanX;
            this.SpanY = ugc.RowLayoutColumnInfo.SpanY;

            // Summaries are looked up under the column's key, so only a summary whose key equals
            // the column key is captured.
            if (ugc.Band.Summaries.Exists(ugc.Key))
            {
                this.IsSummary = true;
               SummarySettings s = ugc.Band.Summaries[ugc.Key];
               this.SummaryType = s.SummaryType;
               this.DisplayFormat = s.DisplayFormat;
               this.SummaryPosition = s.SummaryPosition;
            }
            else
            {
                // Only the flag is reset here; the summary type, format and position keep their
                // defaults.
                this.IsSummary = false;
            }
        }
    }

    #region 图例列对象

    [System.Serializable]
    public class Legend
    {
         /// <summary>
        /// 列表显示列
         /// </summary>
        private string _columnName;
        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }

          /// <summary>
        /// 列表显示列显示名称
          /// </summary>
        private string _columnText;
        public string ColumnText
        {
            get { return _columnText; }
            set { _columnText = value; }
        }

          /// <summary>
        /// 列表显示列显示背景颜色
          /// </summary>
        private System.Drawing.Color _columnColor;
        public System.Drawing.Color ColumnColor
        {
            get { return _columnColor; }
            set { _columnColor = value; }
        }
        /// <summary>
        /// Joins name and text with a comma. For example, "A" and "B" give "A,B", text alone "B"
        /// gives ",B", name alone gives "A", and neither gives an empty string.
        /// </summary>
        public override string ToString()
        {
            string strShow = string.Empty;
            if (!string.IsNullOrEmpty(_columnName)) { strShow += _columnName; }
            if (!string.IsNullOrEmpty(_columnText)) { strShow = strShow + "," + _columnText; }
            return strShow;
        }
    }

    #endregion

    #region 列宽设置对象
    /// <summary>
    /// 列宽设置
    /// </summary>
    [System.Serializable]
    public class ColumnWidth
    {
           /// <summary>
        /// 列宽
           /// </summary>
        private int m_ColumnWidth;
          /// <summary>
        /// 数据库表列名
          /// </summary>
        private string m_ColumnName;
        /// <summary>
        /// The name and text can be set only through the constructor, while Width stays writable
        /// and starts at 0.
        /// </summary>
        public string ColumnName { get => m_ColumnName; private set => m_ColumnName = value; }
          /// <summary>
        /// 列标题名称
          /// </summary>
        private string m_ColumnText;
        public string ColumnText { get => m_ColumnText; private set => m_ColumnText = value; }
        //构造
        public ColumnWidth(string ColumnName, string ColumnText)
        {
            this.ColumnName = ColumnName;
            this.ColumnText = ColumnText;
        }

           /// <summary>
        /// 列宽
           /// </summary>
        public int Width { get => m_ColumnWidth; set => m_ColumnWidth = value; 
        }
    }
    #endregion
}
