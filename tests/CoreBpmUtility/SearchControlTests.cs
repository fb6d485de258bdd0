/*
 * Tests for SearchControl, which builds one input per field description and turns their values
 * into a condition text with numbered @p placeholders and a matching parameter dictionary.
 * NewSearchControl sets six fields, rebuilds the inputs with ReLoadUI and presets two dropdowns.
 * The tests then reach the generated inputs and buttons by name through TestSupport.Find and read
 * the result from the OnSearch event arguments or from OutSQL.
 */
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;
using CoreBpmUtility.ExtendControl;
using CoreBpmUtility.ExtendControl.SearchControl;
using Xunit;

namespace Enterprise.Tests.CoreBpmUtility
{
    public class SearchControlTests
    {
        private static SearchControl NewSearchControl()
        {
            // The same two items feed both the KIND dropdown and the TAGS checkbox list.
            CListItem[] kinds = { new CListItem("甲", "A"), new CListItem("乙", "B") };
            SearchControl sc = new SearchControl { ShowSearch = true, ShowAddNew = true, ShowDelete = true };
            sc.SearchFields = new[]
            {
                new FieldInfo("NAME", "名称", FieldType.String) { DefaultValue = "abc" },
                new FieldInfo("VALID", "有效", FieldType.Boolean),
                new FieldInfo("KIND", "种类", FieldType.String) { Items = kinds },
                new FieldInfo("TAGS", "标签", FieldType.String) { Items = kinds, ItemsType = ListControlType.CheckBoxList },
                new FieldInfo("BIRTH", "生日", FieldType.DateTime) { CustomFormat = "yyyy-MM-dd", DefaultValue = "2024-01-31" },
                new FieldInfo("AGE", "年龄", FieldType.Numeric) { MaxValue = 120, DefaultValue = "18" },
            };
            // SearchFields must be set before this rebuild, and the Find calls below depend on the
            // inputs it names "SCL_" plus the field name. Find throws unless exactly one control
            // matches.
            sc.ReLoadUI();
            TestSupport.Find<CDropDownList>(sc, "SCL_VALID").Value = "1";
            TestSupport.Find<CDropDownList>(sc, "SCL_KIND").Value = "B";
            return sc;
        }

        [Fact]
        public void SearchGivesTheConditionWithItsParameters()
        {
            SearchControl sc = NewSearchControl();
            string sql = null;
            IDictionary<string, string> parameters = null;
            sc.OnSearch += (sender, e) => { sql = e.OutSQL; parameters = e.Parameters; };

            TestSupport.Find<Button>(sc, "btnNormalSearch").PerformClick();

            // Each DateTime and Numeric field gives a >= and a <= condition, here both from its
            // default value. TAGS adds nothing while no box is ticked, and placeholders run @p0 to
            // @p6 in field order.
            Assert.Equal("NAME = @p0 AND VALID = @p1 AND KIND = @p2 AND BIRTH >= @p3 AND BIRTH <= @p4 AND AGE >= @p5 AND AGE <= @p6", sql);
            // The values are compared in the dictionary's enumeration order, so they must come out
            // in placeholder order: "2024-01-31" twice for BIRTH, then "18" twice for AGE.
            Assert.Equal(new[] { "abc", "1", "B", "2024-01-31", "2024-01-31", "18", "18" }, new List<string>(parameters.Values).ToArray());
            Assert.Equal("abc", parameters["@p0"]);
            // After a search, the OutSQL property returns the same text that the event carried.
            Assert.Equal(sql, sc.OutSQL);
        }

        [Fact]
        public void TickedCriteriaAreDisabledAndLeftOut()
        {
            SearchControl sc = NewSearchControl();
            // Each field's "SCL_CBX_" box disables that field's input and drops its conditions.
            // OutSQL is read here without pressing the search button.
            TestSupport.Find<CheckBox>(sc, "SCL_CBX_BIRTH").Checked = true;
            TestSupport.Find<CheckBox>(sc, "SCL_CBX_AGE").Checked = true;

            Assert.False(TestSupport.Find<DateTimeControl>(sc, "SCL_BIRTH").Enabled);
            Assert.Equal("NAME = @p0 AND VALID = @p1 AND KIND = @p2", sc.OutSQL);
        }

        [Fact]
        public void EmptyInputsAddNoConditionOrMatchEveryItem()
        {
            SearchControl sc = NewSearchControl();
            // An empty text adds no condition, while an empty VALID choice becomes an IN over both
            // of its items. This takes @p0 and @p1 and moves KIND to @p2.
            TestSupport.Find<CTextBox>(sc, "SCL_NAME").Value = "";
            TestSupport.Find<CDropDownList>(sc, "SCL_VALID").Value = "";
            TestSupport.Find<CheckBox>(sc, "SCL_CBX_BIRTH").Checked = true;
            TestSupport.Find<CheckBox>(sc, "SCL_CBX_AGE").Checked = true;
            Assert.Equal("VALID IN (@p0, @p1) AND KIND = @p2", sc.OutSQL);

            // Ticking one tag appends an IN with one placeholder, numbered after the existing
            // ones.
            TestSupport.Find<CCheckBoxList>(sc, "SCL_TAGS").Value = "A";
            Assert.Equal("VALID IN (@p0, @p1) AND KIND = @p2 AND TAGS IN (@p3)", sc.OutSQL);
        }

        [Fact]
        public void ADesignTimeRebuildReplacesTheHostsInputs()
        {
            DesignSurface surface = new DesignSurface();
            surface.BeginLoad(typeof(UserControl));
            IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
            SearchControl sc = new SearchControl { SearchFields = new[] { new FieldInfo("NAME", "名称", FieldType.String) } };
            // The host is set before and after the rebuild, and the test expects the SCL_NAME
            // component registered in the host's container to be a child of the control.
            sc.DesignerHost = host;
            sc.ReLoadUI();
            sc.DesignerHost = host;
            Assert.True(sc.Contains((Control)host.Container.Components["SCL_NAME"]));
        }

        [Fact]
        public void AddNewAndDeleteButtonsRaiseTheirEvents()
        {
            SearchControl sc = NewSearchControl();
            int added = 0, deleted = 0;
            sc.OnAddNew += () => added++;
            sc.OnDelete += () => deleted++;

            // These buttons exist only because NewSearchControl turns on ShowAddNew and
            // ShowDelete.
            TestSupport.Find<Button>(sc, "btnAddNew").PerformClick();
            TestSupport.Find<Button>(sc, "btnDelete").PerformClick();

            Assert.Equal(1, added);
            Assert.Equal(1, deleted);
        }
    }
}
