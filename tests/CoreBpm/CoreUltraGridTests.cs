/*
 * Tests CoreUltraGrid, a user control that wraps an UltraGrid (ultraGrid1) with a toolbar, a
 * caption, a status label, a legend panel and a settings drop-down. Each test gets a form filled
 * by the grid, which is bound to a DataSet table T with four columns and two rows; the form is
 * shown and messages are pumped once. Settings such as HiddenColumn, ColumnWidth and
 * GridHeadersProp are applied to the inner grid, and toolbar items raise the wrapper's events.
 * Menu items open modal dialogs for export, printing, totals and charts, which
 * TestSupport.AnswerModal fills in. Dispose closes the form after each test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CoreBpm.Utility.CtlFactory;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Enterprise.Tests.CoreBpm
{
    public class CoreUltraGridTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so these fields start fresh every time.
        /// </summary>
        private readonly Form _form = new Form { Size = new Size(700, 600) };
        private readonly CoreUltraGrid _grid = new CoreUltraGrid { Dock = DockStyle.Fill };
        private readonly DataSet _data = new DataSet();

        public CoreUltraGridTests()
        {
            DataTable table = _data.Tables.Add("T");
            table.Columns.Add("NAME", typeof(string));
            table.Columns.Add("OK", typeof(bool));
            table.Columns.Add("DAY", typeof(DateTime));
            table.Columns.Add("AMT", typeof(decimal));
            table.Rows.Add("a", true, new DateTime(2024, 1, 1), 1.5m);
            table.Rows.Add("b", false, new DateTime(2024, 2, 1), 2.25m);
            _form.Controls.Add(_grid);
            // DataMember names table T inside the DataSet assigned next.
            _grid.DataMember = "T";
            _grid.DataSource = _data;
            // The grid is shown and its messages pumped before the tests read its rows and
            // columns.
            _form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            _form.Dispose();
        }

        /// <summary>
        /// Shortcuts into the wrapper: the inner grid, the columns of band 0, and the toolbar found
        /// by name.
        /// </summary>
        private UltraGrid Grid
        {
            get { return _grid.ultraGrid1; }
        }

        private ColumnsCollection Columns
        {
            get { return Grid.DisplayLayout.Bands[0].Columns; }
        }

        private ToolStrip ToolBar
        {
            get { return TestSupport.Find<ToolStrip>(_grid, "toolStrip1"); }
        }

        /// <summary>
        /// Settings items live in the tsdSet drop-down button's item list and are looked up by
        /// name.
        /// </summary>
        private ToolStripItem Setting(string name)
        {
            return ((ToolStripDropDownButton)ToolBar.Items["tsdSet"]).DropDownItems[name];
        }

        [Fact]
        public void ShowsTheRowsWithTheColumnSettings()
        {
            // HiddenColumn hides OK, ColumnStyle maps by position so OK gets a checkbox style, and
            // ColumnWidth sets widths by column name.
            _grid.HiddenColumn = new List<string> { "OK" };
            _grid.ColumnStyle = new List<string> { "TextBox", "CheckBoxList", "DateTime" };
            _grid.ColumnWidth = new List<ColumnWidth> { new ColumnWidth("NAME", "名称") { Width = 200 }, new ColumnWidth("OK", "OK") { Width = 50 }, new ColumnWidth("DAY", "DAY") { Width = 150 }, new ColumnWidth("AMT", "AMT") { Width = 90 } };
            _grid.GridCaption = "标题";
            _grid.StateInfo = "2 rows";
            Application.DoEvents();

            Assert.Equal(2, ((DataGridView)Grid).Rows.Count);
            Assert.False(Grid.Columns["OK"].Visible);
            Assert.Equal(200, Grid.Columns["NAME"].Width);
            Assert.Equal(Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox, Grid.Rows[0].Cells["OK"].StyleResolved);
            Assert.Equal(Color.White, Grid.Columns["NAME"].DefaultCellStyle.BackColor);
            Assert.Equal(Color.FromArgb(255, 255, 192), Grid.Columns["OK"].DefaultCellStyle.BackColor);
            // GridCaption shows in lblGridCaption, and StateInfo in label1.
            Assert.Equal("标题", TestSupport.Find<Control>(_grid, "lblGridCaption").Text);
            Assert.Equal("2 rows", TestSupport.Find<Label>(_grid, "label1").Text);
        }

        [Fact]
        public void HeaderSettingsLayOutFormatAndSumColumns()
        {
            // ColumnColor is positional: true for NAME and OK gives them the light yellow back
            // colour, while DAY and AMT stay white.
            _grid.ColumnColor = new List<bool> { true, true, false, false };
            // Places AMT at origin (0,1), spanning two columns and one row, 80 wide, with format
            // 0.00 and a sum; RefreshGrid applies it.
            _grid.GridHeadersProp = new List<GridHeaderProperty> { new GridHeaderProperty { ColumnName = "AMT", Format = "0.00", Width = 80, OriginX = 0, OriginY = 1, SpanX = 2, SpanY = 1, IsSummary = true, SummaryType = SummaryType.Sum } };
            _grid.RefreshGrid();

            // A GridHeaderProperty built from the column reads back the same layout, so the
            // settings were written onto the column itself.
            GridHeaderProperty back = new GridHeaderProperty(Columns["AMT"]);
            Assert.Equal(new[] { 0, 1, 2, 1, 80 }, new[] { back.OriginX, back.OriginY, back.SpanX, back.SpanY, back.Width });
            Assert.True(back.IsSummary);
            Assert.Equal(SummaryType.Sum, back.SummaryType);
            // The summary leaves the source rows as they were, and the 0.00 format shows 1.5 as
            // 1.50.
            Assert.Equal(2, _data.Tables["T"].Rows.Count);
            Assert.Equal("1.50", Grid.Rows[0].Cells["AMT"].Text);
            Assert.Equal(Color.FromArgb(255, 255, 192), Columns["NAME"].CellAppearance.BackColor);
            Assert.Equal(Color.White, Columns["AMT"].CellAppearance.BackColor);
        }

        [Fact]
        public void ABindingSourceWorksLikeTheDataSetAndOtherSourcesAreRefused()
        {
            // A BindingSource over the same table gives the same two rows and four columns, but a
            // bare DataTable is refused with an Exception.
            _grid.DataSource = new BindingSource(_data, "T");
            Application.DoEvents();
            Assert.Equal(2, Grid.Rows.Count);
            Assert.Equal(4, Columns.Count);
            Assert.Equal("不支持的数据源！", Assert.Throws<Exception>(() => _grid.DataSource = _data.Tables[0]).Message);
        }

        [Fact]
        public void ToolbarButtonsRaiseTheirEvents()
        {
            List<string> raised = new List<string>();
            _grid.TsbQuery_Click += (s, e) => raised.Add("查询");
            _grid.TsbAdd_Click += (s, e) => raised.Add("新增");
            _grid.TsbEdit_Click += (s, e) => raised.Add("修改");
            _grid.TsbDelete_Click += (s, e) => raised.Add("删除");
            // Custom items raise ToolStripCustom_Click with the item's name in e._name, so btnX is
            // recorded by its name.
            _grid.ToolStripCustom_Click += (s, e) => raised.Add(e._name);
            // The default item tsbAdd is disabled by this setting, and btnX is added to the
            // toolbar as a new item with text X.
            _grid.GridToolItemsProperty = new List<GridToolItemProperty>
            {
                new GridToolItemProperty { Name = "tsbAdd", Enable = false, isDefault = true },
                new GridToolItemProperty { Name = "btnX", Text = "X", Enable = true },
            };

            Assert.False(ToolBar.Items["tsbAdd"].Enabled);
            _grid.SetToolItemEnable("tsbAdd", true);
            Assert.True(ToolBar.Items["tsbAdd"].Enabled);
            foreach (string name in new[] { "tsbQuery", "tsbAdd", "tsbEdit", "tsbDelete", "btnX" })
                ToolBar.Items[name].PerformClick();
            // The item is hidden only after the clicks, so all five events fire first.
            _grid.SetToolItemVisible("tsbEdit", false);

            Assert.Equal(new[] { "查询", "新增", "修改", "删除", "btnX" }, raised);
            Assert.False(ToolBar.Items["tsbEdit"].Visible);
            // The getter returns the default items together with the custom one, which keeps its
            // Text.
            GridToolItemProperty custom = _grid.GridToolItemsProperty.Single(t => !t.isDefault);
            Assert.Equal("X", custom.Text);

            // The lock button starts locked; one click clears IsLockQuery and switches its image
            // to index 1.
            Button lockButton = TestSupport.Find<Button>(_grid, "btnLockQuery");
            Assert.True(_grid.IsLockQuery);
            lockButton.PerformClick();
            Assert.False(_grid.IsLockQuery);
            Assert.Equal(1, lockButton.ImageIndex);
        }

        [Fact]
        public void TheLegendShowsColouredLabels()
        {
            // Each Legend becomes a label in the first child of pnlInfo, with its colour as the
            // back colour; the panel turns visible and the first label sits 70 pixels from the
            // panel's right edge.
            _grid.GridLegend = new List<Legend> { new Legend { ColumnText = "A", ColumnColor = Color.Red }, new Legend { ColumnText = "B", ColumnColor = Color.Blue } };
            Control panel = TestSupport.Find<Control>(_grid, "pnlInfo");
            Label[] labels = panel.Controls[0].Controls.OfType<Label>().ToArray();

            Assert.True(panel.Visible);
            Assert.Equal(new[] { "A", "B" }, labels.Select(l => l.Text));
            Assert.Equal(Color.Red, labels[0].BackColor);
            Assert.Equal(panel.Width - 70, labels[0].Left);
        }

        [Fact]
        public void SettingsMenuTogglesFilteringGroupingAndCards()
        {
            // Each settings item toggles. The first clicks turn on row filtering, show the
            // group-by box and put band 0 into card view, and second clicks turn the first two
            // back off.
            Setting("tsmFilter").PerformClick();
            Setting("tsmGroup").PerformClick();
            Setting("tsmCard").PerformClick();
            Assert.Equal(DefaultableBoolean.True, Grid.DisplayLayout.Override.AllowRowFiltering);
            Assert.False(Grid.DisplayLayout.GroupByBox.Hidden);
            Assert.True(Grid.DisplayLayout.Bands[0].CardView);

            Setting("tsmFilter").PerformClick();
            Setting("tsmGroup").PerformClick();
            Assert.Equal(DefaultableBoolean.False, Grid.DisplayLayout.Override.AllowRowFiltering);
            Assert.True(Grid.DisplayLayout.GroupByBox.Hidden);
        }

        [Fact]
        public void ExportWritesTheRowsToTheChosenFile()
        {
            // Hidden columns are left out of the export, which leaves NAME and AMT.
            _grid.HiddenColumn = new List<string> { "OK", "DAY" };
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            // The export opens a save dialog; the handler types a fresh temp path into the empty
            // file-name combo box and presses Save.
            TestSupport.AnswerModal(() => Setting("tsmExport").PerformClick(), dialog =>
            {
                dialog.Controls.OfType<ComboBox>().First(c => c.Text == "").Text = file;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
            });

            // The file holds tab-separated lines: a header, then one line per row with decimals in
            // plain form.
            Assert.Equal(new[] { "NAME\tAMT", "a\t1.5", "b\t2.25" }, File.ReadAllLines(file));
            File.Delete(file);
        }

        [Fact]
        public void PrintPreviewPrintsTheGridRows()
        {
            // The preview needs an installed printer, so the test fails early with a message when
            // none exists.
            Assert.True(System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count > 0, "The preview needs a printer: .ci/run sets up CUPS-PDF.");
            List<string> printed = new List<string>();
            // The preview's document must be an UltraGridPrintDocument. Redrawing the preview and
            // pumping messages raises PrintPage at least once before the dialog is closed.
            TestSupport.AnswerModal(() => Setting("tsmPrint").PerformClick(), dialog =>
            {
                PrintPreviewDialog preview = (PrintPreviewDialog)dialog;
                preview.Document.PrintPage += (s, e) => printed.Add("page");
                Assert.IsType<UltraGridPrintDocument>(preview.Document);
                preview.PrintPreviewControl.InvalidatePreview();
                Application.DoEvents();
                dialog.Close();
            });
            Assert.Contains("page", printed);
        }

        [Fact]
        public void TotalsOfTheChosenTableBecomeSummariesOfBandZero()
        {
            // This DataSet has Dept as its first table, so the total dialog must be pointed at T.
            DataSet data = new DataSet();
            data.Tables.Add("Dept").Columns.Add("DNAME");
            data.Tables.Add(_data.Tables["T"].Copy());
            _grid.DataSource = data;
            TestSupport.AnswerModal(() => Setting("tsmTotal").PerformClick(), dialog =>
            {
                // In the total dialog the handler picks table T, checks and selects column 3
                // (AMT), sets the type to Sum and confirms.
                TestSupport.Find<ComboBox>(dialog, "cmbTable").SelectedItem = "T";
                CheckedListBox columns = TestSupport.Find<CheckedListBox>(dialog, "clbColumns");
                columns.SetItemChecked(3, true);
                columns.SelectedIndex = 3;
                TestSupport.Find<ComboBox>(dialog, "cmbType").SelectedItem = SummaryType.Sum;
                TestSupport.Find<Button>(dialog, "btnOK").PerformClick();
            });

            // The total becomes a summary on band 0 keyed AMT: 1.5 + 2.25 gives 3.75, which shows
            // in lblSummaries.
            SummarySettings summary = Grid.DisplayLayout.Bands[0].Summaries["AMT"];
            Assert.Equal(SummaryType.Sum, summary.SummaryType);
            Application.DoEvents();
            Assert.Equal("AMT Sum = 3.75", TestSupport.Find<Label>(_form, "lblSummaries").Text);
        }

        [Fact]
        public void TheChosenChartDataShowsOnTheChartPageUntilBack()
        {
            // Columns 1 and 2 (OK and DAY) are unchecked in the chart dialog, so the chart data
            // keeps only NAME and AMT.
            TestSupport.AnswerModal(() => Setting("tsmChart").PerformClick(), dialog =>
            {
                CheckedListBox columns = TestSupport.Find<CheckedListBox>(dialog, "clbColumns");
                columns.SetItemChecked(1, false);
                columns.SetItemChecked(2, false);
                TestSupport.Find<Button>(dialog, "btnOK").PerformClick();
            });
            CoreUltraGridChart chart = TestSupport.Find<CoreUltraGridChart>(_grid, "CoreUltraGridChart1");
            Assert.Equal(new[] { "NAME", "AMT" }, chart.DataSource.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // The chart's container is shown and the grid's is hidden, and btnBack swaps them
            // back.
            Assert.True(chart.Parent.Visible);
            Assert.False(Grid.Parent.Visible);

            TestSupport.Find<Button>(chart, "btnBack").PerformClick();
            Assert.True(Grid.Parent.Visible);
            Assert.False(chart.Parent.Visible);
        }

        [Fact]
        public void CtrlCCopiesTheSelectionAndOneColumnCanBeMadeEditable()
        {
            // Selects column 0 of row 1 (the cell "b"), then sends Ctrl+C through the protected
            // OnKeyDown by reflection, and the clipboard receives that cell's text.
            Grid.ClearSelection();
            ((DataGridView)Grid)[0, 1].Selected = true;
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Grid, new object[] { new KeyEventArgs(Keys.Control | Keys.C) });
            Assert.Equal("b", Clipboard.GetText().Trim());

            // Columns start read-only, and SetColumnAllowEdit makes only the named one editable.
            Assert.True(Grid.Columns["NAME"].ReadOnly);
            _grid.SetColumnAllowEdit("NAME");
            Assert.False(Grid.Columns["NAME"].ReadOnly);
            Assert.True(Grid.Columns["AMT"].ReadOnly);
        }
    }
}
