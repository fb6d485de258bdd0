/*
 * Tests EditControl, which builds one input per FieldInfo in EidtFields when ReLoadUI runs, naming
 * each input ECL_ followed by the field name. The control kind follows the field: a text box, a
 * numeric box whose decimals follow CustomFormat, a date picker, a drop-down for Boolean and item
 * fields, or a check-box list when ItemsType asks for one. Values are read back keyed by field
 * name, and inputs can be bound to BindingSources or created through a designer host. Optional
 * Save and Cancel buttons raise events, and the layout stretches the last input of a row.
 */
using System.Collections;
using System.ComponentModel.Design;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using CoreBpmUtility.ExtendControl;
using CoreBpmUtility.ExtendControl.EditControl;
using Xunit;

namespace Enterprise.Tests.CoreBpmUtility
{
    public class EditControlTests
    {
        private static readonly CListItem[] Kinds = { new CListItem("甲", "A"), new CListItem("乙", "B") };

        private static EditControl NewEditControl()
        {
            EditControl ec = new EditControl();
            ec.EidtFields = new[]
            {
                new FieldInfo("NAME", "名称", FieldType.String) { DefaultValue = "d" },
                new FieldInfo("AGE", "年龄", FieldType.Numeric) { MaxValue = 200, CustomFormat = "0.00" },
                new FieldInfo("BIRTH", "生日", FieldType.DateTime) { CustomFormat = "yyyy-MM-dd" },
                new FieldInfo("VALID", "有效", FieldType.Boolean),
                new FieldInfo("KIND", "种类", FieldType.String) { Items = Kinds },
                new FieldInfo("TAGS", "标签", FieldType.String) { Items = Kinds, ItemsType = ListControlType.CheckBoxList },
                new FieldInfo("QTY", "数量", FieldType.Numeric) { CustomFormat = "0" },
            };
            // Setting EidtFields alone builds nothing; ReLoadUI must run after it.
            ec.ReLoadUI();
            return ec;
        }

        [Fact]
        public void BuildsInputsAndReadsTheirValuesByFieldName()
        {
            EditControl ec = NewEditControl();
            Assert.Equal("d", TestSupport.Find<CTextBox>(ec, "ECL_NAME").Value);
            TestSupport.Find<CTextBox>(ec, "ECL_NAME").Value = "x";
            CNumericUpDown age = TestSupport.Find<CNumericUpDown>(ec, "ECL_AGE");
            Assert.Equal(2, age.DecimalPlaces);
            // A CustomFormat of 0.00 gives two decimal places, and 0 gives none.
            Assert.Equal(0, TestSupport.Find<CNumericUpDown>(ec, "ECL_QTY").DecimalPlaces);
            age.Value = "150";
            TestSupport.Find<CDateTime>(ec, "ECL_BIRTH").Value = "2024-03-05";
            // A Boolean field is shown as a drop-down and is set here by value.
            TestSupport.Find<CDropDownList>(ec, "ECL_VALID").Value = "1";
            TestSupport.Find<CDropDownList>(ec, "ECL_KIND").Value = "B";
            TestSupport.Find<CCheckBoxList>(ec, "ECL_TAGS").Value = "A,B";

            // Every field gives an entry, including QTY, which was never touched, so there are
            // seven.
            Hashtable values = ec.getControlValues();
            Assert.Equal(7, values.Count);
            Assert.Equal("x", values["NAME"]);
            Assert.Equal("150", values["AGE"]);
            Assert.Equal("2024-03-05", values["BIRTH"]);
            Assert.Equal("1", values["VALID"]);
            Assert.Equal("B", values["KIND"]);
            Assert.Equal("A,B", values["TAGS"]);
        }

        [Fact]
        public void BoundInputsShowTheCurrentRow()
        {
            EditControl ec = NewEditControl();
            DataTable table = new DataTable("T");
            table.Columns.Add("NAME");
            table.Columns.Add("KIND");
            table.Columns.Add("AGE");
            table.Rows.Add("first", "A", "12");
            table.Rows.Add("second", "B", "34");
            Form form = new Form();
            form.Controls.Add(ec);
            // Placing the control on a form and creating it gives the inputs a binding context for
            // the bindings AddDataSource sets up.
            form.CreateControl();
            BindingSource source = new BindingSource(table, null);
            // Keeps only NAME, AGE and KIND, then rebuilds so just these three inputs exist.
            ec.EidtFields = new[] { ec.EidtFields[0], ec.EidtFields[1], ec.EidtFields[4] };
            ec.ReLoadUI();

            ec.AddDataSource("T", source);
            DataTable other = new DataTable("U");
            other.Columns.Add("NOTE");
            // A second source, whose only column matches no field, is added after T and leaves T's
            // bindings in place.
            ec.AddDataSource("U", new BindingSource(other, null));
            // Moving the source to the second row updates every bound input, including the
            // drop-down and the numeric box.
            source.Position = 1;

            Assert.Equal("second", TestSupport.Find<CTextBox>(ec, "ECL_NAME").Value);
            Assert.Equal("B", TestSupport.Find<CDropDownList>(ec, "ECL_KIND").Value);
            Assert.Equal("34", TestSupport.Find<CNumericUpDown>(ec, "ECL_AGE").Value);
            form.Dispose();
        }

        [Fact]
        public void ADesignTimeRebuildReplacesTheHostsInputs()
        {
            DesignSurface surface = new DesignSurface();
            surface.BeginLoad(typeof(UserControl));
            IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
            EditControl ec = new EditControl { EidtFields = new[] { new FieldInfo("NAME", "名称", FieldType.String) } };
            // With a designer host set, ReLoadUI creates its inputs as components of the host's
            // container, named as usual.
            ec.DesignerHost = host;
            ec.ReLoadUI();
            // Setting the same host again after the rebuild still leaves the host's ECL_NAME
            // component among the control's children.
            ec.DesignerHost = host;
            Assert.True(ec.Contains((Control)host.Container.Components["ECL_NAME"]));
        }

        [Fact]
        public void SaveAndCancelButtonsRaiseTheirEvents()
        {
            EditControl ec = NewEditControl();
            ec.SaveButtonVisible = true;
            ec.CancelButtonVisible = true;
            // The button flags take effect on the next ReLoadUI.
            ec.ReLoadUI();
            int saved = 0, cancelled = 0;
            ec.OnSaveData += () => saved++;
            ec.OnCancel += () => cancelled++;

            Button save = TestSupport.Find<Button>(ec, "btnSave");
            Assert.Equal("保存", save.Text);
            save.PerformClick();
            TestSupport.Find<Button>(ec, "btnCancel").PerformClick();

            Assert.Equal(1, saved);
            Assert.Equal(1, cancelled);
        }

        [Fact]
        public void TheLastInputOfARowStretchesToTheRowEnd()
        {
            EditControl ec = new EditControl { RowControls = 2 };
            ec.EidtFields = new[]
            {
                new FieldInfo("A", "A", FieldType.String),
                new FieldInfo("B", "B", FieldType.String),
                new FieldInfo("C", "C", FieldType.String),
            };
            ec.ReLoadUI();
            TableLayoutPanel panel = TestSupport.Find<TableLayoutPanel>(ec, "ECL_mainPanel");
            int[] spans = new[] { "ECL_A", "ECL_B", "ECL_C" }.Select(n => panel.GetColumnSpan(TestSupport.Find<CTextBox>(ec, n))).ToArray();
            // With two inputs per row, C sits alone on a second row, where its input spans three
            // columns to reach the row's end.
            Assert.Equal(new[] { 1, 1, 3 }, spans);
            Assert.Equal(2, panel.RowCount);
        }
    }
}
