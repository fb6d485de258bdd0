/*
 * Tests ViewData, which moves values between a form's controls and DataObjectCollections, and
 * between those collections and an UltraGrid's bound DataTable. The map from data names to control
 * names comes from a table passed to vcs.Initialization. Grid work finds the grid by GridName on
 * ctls.FormBase. A missing form or grid, or a Type of "1", is reported in a message box and the
 * method returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using DataObject = CoreBpm.Utility.Data.DataObject;
using CoreBpm.Utility.Data;
using CoreBpm.Utility.View;
using CoreBpmUtility.ExtendControl;
using Xunit;

namespace Enterprise.Tests.CoreBpm
{
    public class ViewDataTests
    {
        private static ViewData NewViewData(Form form)
        {
            // Each row maps a data name in NAME to a control name in C_NAME.
            DataTable columns = new DataTable();
            columns.Columns.Add("NAME");
            columns.Columns.Add("C_NAME");
            columns.Rows.Add("NAME", "txtName");
            columns.Rows.Add("NOTE", "lblNote");
            ViewData view = new ViewData { ctls = new ControlCollection { FormBase = form } };
            view.vcs.Initialization(columns);
            return view;
        }

        [Fact]
        public void ValuesMoveBetweenControlsAndDataObjects()
        {
            Form form = new Form();
            form.Controls.Add(new CTextBox { Name = "txtName", Value = "abc" });
            form.Controls.Add(new Label { Name = "lblNote", Text = "note" });
            ViewData view = NewViewData(form);

            // Reads each mapped control: the CTextBox through its Value and the Label through its
            // Text.
            DataObjectCollection loaded = view.LoadControlData();
            Assert.Equal("abc", loaded.GetDataObject("NAME").Value);
            Assert.Equal("note", loaded.GetDataObject("NOTE").Value);

            DataObjectCollection data = view.GetNewDataObject();
            // A new collection has one entry per mapped name, each with a null value.
            Assert.Null(data.GetDataObject("NAME").Value);
            data.GetDataObject("NAME").Value = "xyz";
            data.GetDataObject("NOTE").Value = 5;
            // Non-string values are written as text, so 5 shows as "5" on the label.
            view.FillControlData(data, view.ctls);
            Assert.Equal("xyz", TestSupport.Find<CTextBox>(form, "txtName").Value);
            Assert.Equal("5", TestSupport.Find<Label>(form, "lblNote").Text);
            Assert.Single(view.GetNewDataObjects());
        }

        private static DataObjectCollection Row(string name, DateTime day)
        {
            DataObjectCollection row = new DataObjectCollection();
            row.Add(new DataObject { Name = "NAME", Value = name });
            // DAY holds a Hashtable whose "value" key carries the date, and the filled row takes
            // its date from there.
            row.Add(new DataObject { Name = "DAY", Value = new Hashtable { { "value", day } } });
            return row;
        }

        [Fact]
        public void GridRowsAreFilledInsertedUpdatedReadAndDeleted()
        {
            DataSet data = new DataSet();
            DataTable table = data.Tables.Add("T");
            table.Columns.Add("NAME");
            table.Columns.Add("DAY", typeof(DateTime));
            table.Rows.Add("old", DateTime.Today);
            Form form = new Form();
            UltraGrid grid = new UltraGrid { Name = "ug", DataMember = "T", DataSource = data, Dock = DockStyle.Fill };
            form.Controls.Add(grid);
            // The form is shown so the grid is created and bound before the fills and the
            // cross-thread call below.
            form.Show();
            ViewData view = new ViewData { Type = "0", GridName = "ug", ctls = new ControlCollection { FormBase = form } };

            view.FillToGrid(new List<DataObjectCollection> { Row("a", new DateTime(2024, 1, 2)) });
            Application.DoEvents();
            // FillToGrid replaces the existing row and accepts the change, so the single row is
            // Unchanged.
            Assert.Equal(1, table.Rows.Count);
            Assert.Equal(DataRowState.Unchanged, table.Rows[0].RowState);
            Assert.Equal(new DateTime(2024, 1, 2), table.Rows[0]["DAY"]);
            int filler = -1;
            // Records which thread changes the table when FillToGrid is called from a worker
            // thread.
            table.RowChanged += (sender, e) => filler = System.Threading.Thread.CurrentThread.ManagedThreadId;
            System.Threading.Thread worker = new System.Threading.Thread(() => view.FillToGrid(new List<DataObjectCollection> { Row("a", new DateTime(2024, 1, 2)) }));
            worker.Start();
            // Pumps messages for up to ten seconds while the worker is alive, so work the fill
            // hands to the UI thread can run. The assertion then shows the row was changed on the
            // test's own thread.
            for (DateTime end = DateTime.Now.AddSeconds(10); worker.IsAlive && DateTime.Now < end; ) Application.DoEvents();
            Assert.Equal(System.Threading.Thread.CurrentThread.ManagedThreadId, filler);

            DataObjectCollection inserted = new DataObjectCollection();
            inserted.Add(new DataObject { Name = "NAME", Value = "b" });
            view.InsertToGrid(inserted);
            Assert.Equal("b", table.Rows[1]["NAME"]);

            // UpdateToGrid writes into the active row, which is still the filled first row. Its
            // NAME becomes b while DAY keeps its date, because the update carries no DAY.
            view.UpdateToGrid(inserted);
            Assert.Equal("b", view.GetGridActiveRowData().GetDataObject("NAME").Value);
            Assert.Equal(new DateTime(2024, 1, 2), view.GetGridActiveRowData().GetDataObject("DAY").Value);

            // Deleting that active row leaves only the inserted row, whose NAME is b and whose DAY
            // was never set.
            view.DeleteGridActiveRow();
            Application.DoEvents();
            Assert.Equal("b", grid.Rows.Single().Cells["NAME"].Value);
            Assert.Null(grid.Rows.Single().Cells["DAY"].Value as DateTime?);
            form.Dispose();
        }

        [Fact]
        public void GridMethodsReportAMissingGridAndReturn()
        {
            ViewData view = new ViewData { Type = "1", GridName = "ug", ctls = new ControlCollection { FormBase = new Form() } };
            DataObjectCollection result = new DataObjectCollection();
            // With Type "1" the call reports the error and returns null instead of row data.
            Assert.Contains("对应错误，非数据表！", TestSupport.CloseMessageBox(() => result = view.GetGridActiveRowData()));
            Assert.Null(result);

            view.Type = "0";
            Assert.Contains("未找到表控件！", TestSupport.CloseMessageBox(() => view.InsertToGrid(new DataObjectCollection())));
            view.ctls = null;
            // With no ControlCollection, the form cannot be found, and that is the error reported.
            Assert.Contains("未找到对应界面！", TestSupport.CloseMessageBox(() => view.FillToGrid(new List<DataObjectCollection>())));
        }
    }
}
