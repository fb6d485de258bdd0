using System.Data;
using System.Windows.Forms;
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

            DataObjectCollection loaded = view.LoadControlData();
            Assert.Equal("abc", loaded.GetDataObject("NAME").Value);
            Assert.Equal("note", loaded.GetDataObject("NOTE").Value);

            DataObjectCollection data = view.GetNewDataObject();
            Assert.Null(data.GetDataObject("NAME").Value);
            data.GetDataObject("NAME").Value = "xyz";
            data.GetDataObject("NOTE").Value = 5;
            view.FillControlData(data, view.ctls);
            Assert.Equal("xyz", TestSupport.Find<CTextBox>(form, "txtName").Value);
            Assert.Equal("5", TestSupport.Find<Label>(form, "lblNote").Text);
            Assert.Single(view.GetNewDataObjects());
        }
    }
}
