// Stand-in for the Infragistics controls, written for this project: the grid of
// Infragistics.Win.UltraWinGrid on a DataGridView, bound to a DataSet (with DataMember) or a
// BindingSource. Its layout describes the bound table as band 0, with one column per DataColumn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridBase : DataGridView
    {
        private object _dataSource;
        private string _dataMember = "";
        private readonly UltraGridLayout _layout;
        private readonly Label _footer = new Label { Name = "lblSummaries", Dock = DockStyle.Bottom, Visible = false };

        public UltraGridBase()
        {
            _layout = new UltraGridLayout(this);
            AllowUserToAddRows = false;
            DataBindingComplete += delegate { ApplyColumns(); };
        }

        /// <summary>
        /// Returns exactly the object that was set.
        /// </summary>
        public new object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; Bind(); }
        }

        public new string DataMember
        {
            get { return _dataMember; }
            set { _dataMember = value ?? ""; Bind(); }
        }

        public UltraGridLayout DisplayLayout
        {
            get { return _layout; }
        }

        /// <summary>
        /// The bound table: the one behind a BindingSource, or the DataMember table of a DataSet
        /// (the first table when DataMember is empty).
        /// </summary>
        internal DataTable Table
        {
            get
            {
                object source = _dataSource;
                BindingSource bs = source as BindingSource;
                if (bs != null)
                {
                    if (bs.List is DataView)
                        return ((DataView)bs.List).Table;
                    source = bs.DataSource;
                }
                DataSet ds = source as DataSet;
                if (ds != null)
                    return _dataMember.Length > 0 ? ds.Tables[_dataMember] : (ds.Tables.Count > 0 ? ds.Tables[0] : null);
                return source as DataTable;
            }
        }

        /// <summary>
        /// The rows in display order: the BindingSource's view, or the table's default view.
        /// </summary>
        internal DataView View
        {
            get
            {
                BindingSource bs = _dataSource as BindingSource;
                if (bs != null && bs.List is DataView)
                    return (DataView)bs.List;
                DataTable table = Table;
                return table == null ? null : table.DefaultView;
            }
        }

        /// <summary>
        /// The summaries' footer line sits under the grid, in the grid's parent.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            _footer.Parent = Parent;
        }

        /// <summary>
        /// Each paint shows the summaries of band 0 over the bound rows, so the line follows the
        /// rows; a change of the summaries repaints the grid.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // In this stub, summaries appear as one text label docked under the grid. Infragistics
            // instead shows them in summary footers inside the grid, under their columns.
            _footer.Text = Table == null ? "" : _layout.Bands[0].Summaries.GetText(Table, View.RowFilter);
            _footer.Visible = _footer.Text.Length > 0;
        }

        private void Bind()
        {
            BindingSource bs = _dataSource as BindingSource;
            base.DataSource = bs != null && bs.List is DataView ? bs : (object)View;
        }

        internal void ApplyColumns()
        {
            foreach (UltraGridColumn column in _layout.Bands[0].Columns)
                column.Apply();
        }
    }

    public class UltraGrid : UltraGridBase
    {
        /// <summary>
        /// The focused row, or null when there is none.
        /// </summary>
        public UltraGridRow ActiveRow
        {
            get
            {
                DataRowView item = CurrentRow == null ? null : CurrentRow.DataBoundItem as DataRowView;
                return item == null ? null : new UltraGridRow(DisplayLayout.Bands[0], item.Row);
            }
        }

        /// <summary>
        /// The data rows of band 0, in display order.
        /// </summary>
        public new List<UltraGridRow> Rows
        {
            get
            {
                List<UltraGridRow> rows = new List<UltraGridRow>();
                if (View != null)
                {
                    foreach (DataRowView item in View)
                        rows.Add(new UltraGridRow(DisplayLayout.Bands[0], item.Row));
                }
                return rows;
            }
        }

        /// <summary>
        /// Commits an open cell edit, the current row's edit and the rows begun with AddNew.
        /// </summary>
        public void UpdateData()
        {
            EndEdit();
            if (base.DataSource != null && BindingContext != null)
                BindingContext[base.DataSource].EndCurrentEdit();
            DisplayLayout.Bands[0].CommitNewRows();
        }

        public void PerformAction(UltraGridAction action)
        {
            if (action == UltraGridAction.Copy && GetCellCount(DataGridViewElementStates.Selected) > 0)
                Clipboard.SetDataObject(GetClipboardContent());
        }

        /// <summary>
        /// The header captions of the visible columns, then the cell texts of each row.
        /// </summary>
        internal List<string[]> GetTextLines()
        {
            List<UltraGridColumn> columns = new List<UltraGridColumn>();
            foreach (UltraGridColumn column in DisplayLayout.Bands[0].Columns)
            {
                if (!column.Hidden)
                    columns.Add(column);
            }
            List<string[]> lines = new List<string[]>();
            lines.Add(columns.ConvertAll(c => c.Header.Caption).ToArray());
            foreach (UltraGridRow row in Rows)
                lines.Add(columns.ConvertAll(c => row.Cells[c.Key].Text).ToArray());
            return lines;
        }
    }

    public class UltraGridLayout
    {
        private readonly BandsCollection _bands;
        private readonly UltraGridOverride _override;
        private readonly GroupByBox _groupByBox = new GroupByBox();

        internal UltraGridLayout(UltraGridBase grid)
        {
            _bands = new BandsCollection(new UltraGridBand(grid));
            _override = new UltraGridOverride(grid);
        }

        /// <summary>
        /// Band 0, the bound table, is always there.
        /// </summary>
        public BandsCollection Bands
        {
            get { return _bands; }
        }

        public UltraGridOverride Override
        {
            get { return _override; }
        }

        public GroupByBox GroupByBox
        {
            get { return _groupByBox; }
        }

        /// <summary>
        /// These layout settings are only stored in this stub and change nothing on screen.
        /// Infragistics applies them to the grid's view style, caption and scrolling.
        /// </summary>
        public ViewStyle ViewStyle { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }
        public Appearance Appearance { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
    }

    /// <summary>
    /// This stub always holds only band 0. Infragistics also adds bands for child relations of the
    /// bound data.
    /// </summary>
    public class BandsCollection : ReadOnlyCollection<UltraGridBand>
    {
        internal BandsCollection(UltraGridBand band)
            : base(new UltraGridBand[] { band })
        {
        }
    }

    public class GroupByBox
    {
        /// <summary>
        /// These settings are only stored in this stub, and no group-by box is ever drawn.
        /// Infragistics draws one and applies them.
        /// </summary>
        public bool Hidden { get; set; }
        public Appearance Appearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public string Prompt { get; set; }
        public Appearance PromptAppearance { get; set; }
    }

    public class UltraGridOverride
    {
        private readonly UltraGridBase _grid;
        private CellClickAction _cellClickAction;

        internal UltraGridOverride(UltraGridBase grid)
        {
            _grid = grid;
        }

        /// <summary>
        /// Apart from CellClickAction, these overrides are only stored in this stub and change
        /// nothing on screen. Infragistics applies them to the grid's rows, cells, headers and
        /// filtering.
        /// </summary>
        public DefaultableBoolean AllowRowFiltering { get; set; }

        /// <summary>
        /// CellSelect lets cells be selected but not edited, unless a column says otherwise.
        /// </summary>
        public CellClickAction CellClickAction
        {
            get { return _cellClickAction; }
            set { _cellClickAction = value; _grid.ApplyColumns(); }
        }

        public Appearance ActiveCellAppearance { get; set; }
        public Appearance ActiveRowAppearance { get; set; }
        public Appearance CardAreaAppearance { get; set; }
        public Appearance CellAppearance { get; set; }
        public Appearance GroupByRowAppearance { get; set; }
        public Appearance HeaderAppearance { get; set; }
        public Appearance RowAppearance { get; set; }
        public Appearance RowSelectorAppearance { get; set; }
        public Appearance SelectedRowAppearance { get; set; }
        public Appearance SummaryValueAppearance { get; set; }
        public Appearance TemplateAddRowAppearance { get; set; }
        public AllowColMoving AllowColMoving { get; set; }
        public AllowColSizing AllowColSizing { get; set; }
        public int CellPadding { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public int MinRowHeight { get; set; }
        public RowSelectorHeaderStyle RowSelectorHeaderStyle { get; set; }
        public DefaultableBoolean SummaryFooterCaptionVisible { get; set; }
    }

    public class UltraGridBand
    {
        private readonly ColumnsCollection _columns;
        private readonly SummarySettingsCollection _summaries;
        private readonly List<DataRow> _newRows = new List<DataRow>();

        internal UltraGridBand(UltraGridBase grid)
        {
            Grid = grid;
            _columns = new ColumnsCollection(this);
            _summaries = new SummarySettingsCollection(grid);
        }

        internal UltraGridBase Grid { get; private set; }

        /// <summary>
        /// One column per DataColumn of the bound table; the same objects come back until the
        /// source or its schema changes.
        /// </summary>
        public ColumnsCollection Columns
        {
            get
            {
                _columns.Sync(Grid.Table);
                return _columns;
            }
        }

        public SummarySettingsCollection Summaries
        {
            get { return _summaries; }
        }

        public bool CardView { get; set; }
        public RowLayoutStyle RowLayoutStyle { get; set; }

        /// <summary>
        /// Starts a new row of the bound table; Update or the grid's UpdateData adds it.
        /// </summary>
        public UltraGridRow AddNew()
        {
            DataRow row = Grid.Table.NewRow();
            _newRows.Add(row);
            return new UltraGridRow(this, row);
        }

        internal void DropNewRow(DataRow row)
        {
            _newRows.Remove(row);
        }

        internal void CommitNewRows()
        {
            foreach (DataRow row in _newRows)
            {
                if (row.RowState == DataRowState.Detached)
                    row.Table.Rows.Add(row);
            }
            _newRows.Clear();
        }
    }

    public class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly UltraGridBand _band;
        private List<UltraGridColumn> _list = new List<UltraGridColumn>();

        internal ColumnsCollection(UltraGridBand band)
        {
            _band = band;
        }

        public int Count
        {
            get { return _list.Count; }
        }

        public UltraGridColumn this[int index]
        {
            get { return _list[index]; }
        }

        public UltraGridColumn this[string key]
        {
            get
            {
                UltraGridColumn column = _list.Find(c => SameKey(c.Key, key));
                if (column == null)
                    throw new KeyNotFoundException(key);
                return column;
            }
        }

        public bool Exists(string key)
        {
            return _list.Exists(c => SameKey(c.Key, key));
        }

        /// <summary>
        /// Keys match without regard to case, as the table's column names do.
        /// </summary>
        private static bool SameKey(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Rebuilds the columns when the table's columns changed, keeping each key's settings.
        /// </summary>
        internal void Sync(DataTable table)
        {
            int count = table == null ? 0 : table.Columns.Count;
            bool same = count == _list.Count;
            for (int i = 0; same && i < count; i++)
                same = _list[i].DataColumn == table.Columns[i];
            if (same) return;
            List<UltraGridColumn> old = _list;
            _list = new List<UltraGridColumn>();
            for (int i = 0; i < count; i++)
            {
                DataColumn dataColumn = table.Columns[i];
                UltraGridColumn column = old.Find(c => c.Key == dataColumn.ColumnName) ?? new UltraGridColumn(_band);
                column.DataColumn = dataColumn;
                _list.Add(column);
            }
        }

        public IEnumerator<UltraGridColumn> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class UltraGridColumn
    {
        private readonly UltraGridBand _band;
        private readonly UltraGridColumnHeader _header;
        private readonly RowLayoutColumnInfo _rowLayoutColumnInfo = new RowLayoutColumnInfo();
        private Appearance _cellAppearance;
        private bool _hidden;
        private int _width = 100;
        private string _format;
        private CellClickAction _cellClickAction;

        internal UltraGridColumn(UltraGridBand band)
        {
            _band = band;
            _header = new UltraGridColumnHeader(this);
        }

        internal DataColumn DataColumn { get; set; }

        public string Key
        {
            get { return DataColumn.ColumnName; }
        }

        public Type DataType
        {
            get { return DataColumn.DataType; }
        }

        public UltraGridBand Band
        {
            get { return _band; }
        }

        public UltraGridColumnHeader Header
        {
            get { return _header; }
        }

        public RowLayoutColumnInfo RowLayoutColumnInfo
        {
            get { return _rowLayoutColumnInfo; }
        }

        /// <summary>
        /// Hides the column in the view; it stays in Columns and in each row's Cells.
        /// </summary>
        public bool Hidden
        {
            get { return _hidden; }
            set { _hidden = value; Apply(); }
        }

        public int Width
        {
            get { return _width; }
            set
            {
                if (_width == value) return;
                _width = value;
                Apply();
            }
        }

        public string Format
        {
            get { return _format; }
            set { _format = value; Apply(); }
        }

        /// <summary>
        /// Style is only stored and read back through StyleResolved in this stub. In Infragistics
        /// it changes the cell's editor, such as a check box or drop-down.
        /// </summary>
        public ColumnStyle Style { get; set; }

        public CellClickAction CellClickAction
        {
            get { return _cellClickAction; }
            set { _cellClickAction = value; Apply(); }
        }

        public Appearance CellAppearance
        {
            get
            {
                if (_cellAppearance == null)
                {
                    _cellAppearance = new Appearance();
                    _cellAppearance.Changed += delegate { Apply(); };
                }
                return _cellAppearance;
            }
        }

        /// <summary>
        /// Carries the settings onto the grid's column of the same name, once it exists.
        /// </summary>
        internal void Apply()
        {
            DataGridViewColumn column = DataColumn == null ? null : _band.Grid.Columns[Key];
            if (column == null) return;
            column.Visible = !_hidden;
            column.Width = Math.Max(_width, column.MinimumWidth);
            column.HeaderText = _header.Caption;
            column.DefaultCellStyle.Format = _format;
            if (_cellAppearance != null)
                column.DefaultCellStyle.BackColor = _cellAppearance.BackColor;
            CellClickAction action = _cellClickAction == CellClickAction.Default ? _band.Grid.DisplayLayout.Override.CellClickAction : _cellClickAction;
            column.ReadOnly = action == CellClickAction.CellSelect;
            if (_header.VisiblePosition >= 0 && _header.VisiblePosition < _band.Grid.Columns.Count)
                column.DisplayIndex = _header.VisiblePosition;
        }
    }

    public class UltraGridColumnHeader
    {
        private readonly UltraGridColumn _column;
        private int _visiblePosition = -1;

        internal UltraGridColumnHeader(UltraGridColumn column)
        {
            _column = column;
        }

        public string Caption
        {
            get { return _column.DataColumn.Caption; }
        }

        public int VisiblePosition
        {
            get { return _visiblePosition; }
            set { _visiblePosition = value; _column.Apply(); }
        }
    }

    public class RowLayoutColumnInfo
    {
        public int OriginX { get; set; }
        public int OriginY { get; set; }
        public int SpanX { get; set; }
        public int SpanY { get; set; }
        public Size PreferredCellSize { get; set; }
        public LabelPosition LabelPosition { get; set; }
    }

    public class SummarySettingsCollection
    {
        private readonly List<SummarySettings> _list = new List<SummarySettings>();
        private readonly UltraGridBase _grid;

        internal SummarySettingsCollection(UltraGridBase grid)
        {
            _grid = grid;
        }

        public SummarySettings this[string key]
        {
            get { return _list.Find(s => s.Key == key); }
        }

        public bool Exists(string key)
        {
            return _list.Exists(s => s.Key == key);
        }

        /// <summary>
        /// The formula is ignored in this stub, so a summary added this way has no SourceColumn and
        /// GetText skips it. Infragistics evaluates the formula.
        /// </summary>
        public SummarySettings Add(string key, string formula)
        {
            SummarySettings summary = new SummarySettings(key, _grid);
            _list.Add(summary);
            _grid.Invalidate();
            return summary;
        }

        public SummarySettings Add(SummaryType type, UltraGridColumn sourceColumn)
        {
            SummarySettings summary = Add(sourceColumn.Key, null);
            summary.SourceColumn = sourceColumn;
            summary.SummaryType = type;
            return summary;
        }

        public void Clear()
        {
            _list.Clear();
            _grid.Invalidate();
        }

        /// <summary>
        /// One line: each summary's value over the table's rows that pass the filter.
        /// </summary>
        internal string GetText(DataTable table, string filter)
        {
            List<string> texts = new List<string>();
            foreach (SummarySettings summary in _list)
            {
                if (summary.SourceColumn != null)
                    texts.Add(summary.GetText(table, filter));
            }
            return string.Join("    ", texts.ToArray());
        }
    }

    public class SummarySettings
    {
        private static readonly string[] Aggregates = { "Count", "Sum", "Avg", "Min", "Max" };
        private readonly UltraGridBase _grid;
        private SummaryType _summaryType;
        private string _displayFormat = "";

        internal SummarySettings(string key, UltraGridBase grid)
        {
            Key = key;
            _grid = grid;
        }

        public string Key { get; private set; }
        public UltraGridColumn SourceColumn { get; set; }
        public SummaryPosition SummaryPosition { get; set; }

        public SummaryType SummaryType
        {
            get { return _summaryType; }
            set { _summaryType = value; _grid.Invalidate(); }
        }

        /// <summary>
        /// The text of the value, such as "合计 {0}"; empty shows the column and the summary type.
        /// </summary>
        public string DisplayFormat
        {
            get { return _displayFormat; }
            set { _displayFormat = value; _grid.Invalidate(); }
        }

        /// <summary>
        /// The value is left empty when the summary doesn't apply to the column, such as a sum of
        /// texts.
        /// </summary>
        internal string GetText(DataTable table, string filter)
        {
            object value = null;
            try
            {
                value = table.Compute(Aggregates[(int)_summaryType] + "([" + SourceColumn.Key + "])", filter);
            }
            catch (DataException)
            {
            }
            return string.Format(_displayFormat.Length > 0 ? _displayFormat : SourceColumn.Header.Caption + " " + _summaryType + " = {0}", value);
        }
    }

    /// <summary>
    /// A row of the bound table. A row from AddNew joins the table on Update or UpdateData.
    /// </summary>
    public class UltraGridRow
    {
        private readonly UltraGridBand _band;
        private readonly DataRow _row;

        internal UltraGridRow(UltraGridBand band, DataRow row)
        {
            _band = band;
            _row = row;
        }

        public UltraGridBand Band
        {
            get { return _band; }
        }

        public CellsCollection Cells
        {
            get { return new CellsCollection(this); }
        }

        internal DataRow DataRow
        {
            get { return _row; }
        }

        public void Update()
        {
            if (_row.RowState == DataRowState.Detached)
                _row.Table.Rows.Add(_row);
            else
                _row.EndEdit();
        }

        /// <summary>
        /// Drops a row begun with AddNew, so Update or UpdateData no longer adds it.
        /// </summary>
        public void CancelUpdate()
        {
            _band.DropNewRow(_row);
        }

        /// <summary>
        /// This stub ignores displayPrompt and deletes the row at once. Infragistics first asks the
        /// user to confirm when it is true.
        /// </summary>
        public void Delete(bool displayPrompt)
        {
            _row.Delete();
        }
    }

    public class CellsCollection
    {
        private readonly UltraGridRow _row;

        internal CellsCollection(UltraGridRow row)
        {
            _row = row;
        }

        public UltraGridCell this[string key]
        {
            get { return new UltraGridCell(_row.DataRow, _row.Band.Columns[key]); }
        }
    }

    public class UltraGridCell
    {
        private readonly DataRow _row;
        private readonly UltraGridColumn _column;

        internal UltraGridCell(DataRow row, UltraGridColumn column)
        {
            _row = row;
            _column = column;
        }

        public object Value
        {
            get { return _row[_column.Key]; }
            set { _row[_column.Key] = value ?? DBNull.Value; }
        }

        /// <summary>
        /// The value as shown, in the column's Format.
        /// </summary>
        public string Text
        {
            get
            {
                IFormattable value = Value as IFormattable;
                return value != null && !string.IsNullOrEmpty(_column.Format) ? value.ToString(_column.Format, null) : Convert.ToString(Value);
            }
        }

        public ColumnStyle StyleResolved
        {
            get { return _column.Style; }
        }
    }

    /// <summary>
    /// Prints the grid: the header captions, then one line of cell texts per row.
    /// </summary>
    public class UltraGridPrintDocument : PrintDocument
    {
        private List<string[]> _lines;
        private int _next;

        public UltraGridPrintDocument(IContainer container)
        {
            container.Add(this);
        }

        public UltraGrid Grid { get; set; }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            _lines = Grid.GetTextLines();
            _next = 1;
        }

        /// <summary>
        /// This stub prints plain text lines with equal column widths and repeats the header line
        /// on each page. Infragistics prints the grid as it is laid out and styled.
        /// </summary>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            Font font = SystemFonts.DefaultFont;
            float lineHeight = font.GetHeight(e.Graphics) + 4;
            float y = e.MarginBounds.Top;
            DrawLine(e, _lines[0], y, font);
            y += lineHeight;
            while (_next < _lines.Count && y + lineHeight <= e.MarginBounds.Bottom)
            {
                DrawLine(e, _lines[_next++], y, font);
                y += lineHeight;
            }
            e.HasMorePages = _next < _lines.Count;
        }

        private static void DrawLine(PrintPageEventArgs e, string[] cells, float y, Font font)
        {
            float width = cells.Length == 0 ? 0 : e.MarginBounds.Width / (float)cells.Length;
            for (int i = 0; i < cells.Length; i++)
                e.Graphics.DrawString(cells[i], font, Brushes.Black, new RectangleF(e.MarginBounds.Left + i * width, y, width, font.GetHeight(e.Graphics)));
        }
    }

    public enum AllowColMoving { WithinGroup }
    public enum AllowColSizing { Synchronized }
    public enum CellClickAction { Default, CellSelect, EditAndSelectText }
    public enum HeaderClickAction { SortMulti }
    public enum RowSelectorHeaderStyle { ColumnChooserButtonFixedSize }
    public enum ScrollBounds { ScrollToFill }
    public enum ScrollStyle { Immediate }
    public enum ViewStyle { SingleBand }
    public enum ViewStyleBand { OutlookGroupBy, Vertical }
    public enum ColumnStyle { Default, CheckBox, DateTime, DropDownList }
    public enum RowLayoutStyle { GroupLayout }
    public enum UltraGridAction { Copy }
    public enum SummaryType { Count, Sum, Average, Minimum, Maximum }
    public enum SummaryPosition { UseSummaryPositionColumn }
    public enum LabelPosition { Default }
}
