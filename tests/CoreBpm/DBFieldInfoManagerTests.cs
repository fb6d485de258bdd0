/*
 * Tests DBFieldInfoManager, which saves and loads a Configuration (query, edit, add and grid
 * areas, menus and relations) to a file or a byte array. It also copies objects to and from
 * controls by a naming rule: a control named with a type prefix, an underscore and a property name
 * holds that property. Helpers build a configuration that fills each collection and check that it
 * comes back unchanged after a round trip. Other tests map a Sample object through many kinds of
 * control, map area field lists through a nested CoreUltraGrid, convert images, and sort cell
 * attributes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CoreBpm.Utility;
using CoreBpm.Utility.CtlFactory;
using CoreBpmUtility.ExtendControl;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Enterprise.Tests.CoreBpm
{
    public class DBFieldInfoManagerTests
    {
        /// <summary>
        /// Has one property for each kind of control on the form below: text, check box, enum
        /// combo, plain combo, date, masked number, picture and menu grid.
        /// </summary>
        public class Sample
        {
            public string Name { get; set; }
            public bool Flag { get; set; }
            public TemplateType Kind { get; set; }
            public string Choice { get; set; }
            public DateTime Day { get; set; }
            public int Count { get; set; }
            public byte[] Pic { get; set; }
            public List<MenuInfo> MenuInfos { get; set; }
        }

        /// <summary>
        /// Puts one entry in each collection of a Configuration, with values that
        /// AssertSameConfiguration checks after a round trip.
        /// </summary>
        private static Configuration NewConfiguration()
        {
            Configuration config = new Configuration { ViewNameCn = "视图", TemplateInfo = TemplateType.TwoTableEditForLR };
            config.QueryInfos.Add("q1", new QueryArea { AreaName = "q1", QueryFieldInfos = { new QueryField { NAME = "NAME", ControlType = "TextBox" } } });
            config.EditInfos.Add("e1", new EditArea { AreaName = "e1", EditFieldInfos = { new EditField { NAME = "AGE", IsHidden = true } } });
            config.AddInfos.Add("a1", new AddArea { AreaName = "a1", AddFieldInfos = { new AddField { NAME = "DAY" } } });
            config.GridTable.Add("g1", new GridArea { AreaName = "g1", GridFieldInfos = { new DBField { NAME = "ID", IsPrimarayKey = true } }, MenuInfos = { new MenuInfo { ID = "m1" } } });
            config.MenuInfos.Add(new MenuInfo { ID = "m2", SqlID = { { "a", "1" } } });
            config.AreaRelationInfos.Add(new AreaRelation { QueryArea = "q1", GridArea = "g1" });
            config.TableRelationInfos.Add(new TableRelation { Mtable = "M", Ctable = "C" });
            return config;
        }

        private static void AssertSameConfiguration(Configuration config)
        {
            Assert.Equal("视图", config.ViewNameCn);
            Assert.Equal(TemplateType.TwoTableEditForLR, config.TemplateInfo);
            Assert.Equal("TextBox", ((QueryArea)config.QueryInfos["q1"]).QueryFieldInfos[0].ControlType);
            Assert.True(((EditArea)config.EditInfos["e1"]).EditFieldInfos[0].IsHidden);
            Assert.Equal("DAY", ((AddArea)config.AddInfos["a1"]).AddFieldInfos[0].NAME);
            GridArea grid = (GridArea)config.GridTable["g1"];
            Assert.True(grid.GridFieldInfos[0].IsPrimarayKey);
            Assert.Equal("m1", grid.MenuInfos[0].ID);
            Assert.Equal("1", config.MenuInfos[0].SqlID["a"]);
            Assert.Equal("g1", config.AreaRelationInfos[0].GridArea);
            Assert.Equal("C", config.TableRelationInfos[0].Ctable);
        }

        [Fact]
        public void ConfigurationRoundTripsThroughTheFileAndBytes()
        {
            string file = Path.GetTempFileName();
            try
            {
                // NewConfigFile writes an empty configuration, so a freshly loaded manager has no
                // query areas.
                DBFieldInfoManager.NewConfigFile(file);
                DBFieldInfoManager manager = new DBFieldInfoManager(file);
                Assert.Empty(manager._Configuration.QueryInfos);
                manager._Configuration = NewConfiguration();
                manager.Save();
                AssertSameConfiguration(new DBFieldInfoManager(file)._Configuration);

                // SaveByte and LoadByte give the same round trip in memory.
                DBFieldInfoManager fromBytes = new DBFieldInfoManager();
                fromBytes.LoadByte(manager.SaveByte());
                AssertSameConfiguration(fromBytes._Configuration);
            }
            finally
            {
                File.Delete(file);
            }
            // Once the file is deleted, loading it throws FileNotFoundException.
            Assert.Throws<FileNotFoundException>(() => new DBFieldInfoManager(file));
        }

        /// <summary>
        /// The grid is named ug_MenuInfos, and table M's columns follow MenuInfo's fields,
        /// including byte[] Pic and bool CHECK, so the MenuInfos list can be written in and read
        /// back.
        /// </summary>
        private static UltraGrid NewMenuGrid()
        {
            DataTable table = new DataTable("M");
            foreach (string column in new[] { "ID", "Key", "Caption", "Image", "EventKey", "IDX", "SQLID" })
                table.Columns.Add(column);
            table.Columns.Add("Pic", typeof(byte[]));
            table.Columns.Add("CHECK", typeof(bool));
            DataSet data = new DataSet();
            data.Tables.Add(table);
            return new UltraGrid { Name = "ug_MenuInfos", DataSource = data };
        }

        [Fact]
        public void ObjectsMapToNamedControlsAndBack()
        {
            Form form = new Form();
            ComboBox kinds = new ComboBox { Name = "cmb_Kind" };
            // The items carry the enum value in Tag, and the mapping selects and reads back the
            // item whose Tag matches Kind.
            kinds.Items.Add(new CListItem("单表", "1") { Tag = TemplateType.OneTableEdit });
            kinds.Items.Add(new CListItem("左右", "5") { Tag = TemplateType.TwoTableEditForLR });
            ComboBox choices = new ComboBox { Name = "cmbb_Choice" };
            choices.Items.AddRange(new object[] { "x", "y" });
            Bitmap picture = new Bitmap(4, 4);
            // The picture box starts with a 2x2 image, and the 4x4 picture comes back after the
            // round trip, so the object's bytes replace it.
            PictureBox pictureBox = new PictureBox { Name = "pctb_Pic", BackgroundImage = new Bitmap(2, 2) };
            form.Controls.AddRange(new Control[]
            {
                new TextBox { Name = "txt_Name" }, new CheckBox { Name = "chk_Flag" }, kinds, choices, new CDateTime { Name = "dtp_Day" },
                new MaskedTextBox { Name = "msktxt_Count", Text = "1" }, pictureBox, NewMenuGrid(),
            });
            Sample sample = new Sample { Name = "n", Flag = true, Kind = TemplateType.TwoTableEditForLR, Choice = "y", Day = new DateTime(2024, 5, 6), Count = 7, Pic = DBFieldInfoManager.ImageToByteArray(picture), MenuInfos = new List<MenuInfo> { new MenuInfo { ID = "m1", Caption = "菜单", Check = true, SqlID = { { "a", "1" } } } } };

            // Both directions run under CloseMessageBox, and the test expects it to return null
            // each time.
            Assert.Null(TestSupport.CloseMessageBox(() => DBFieldInfoManager.ObjcetToForm(sample, form)));
            Sample back = null;
            Assert.Null(TestSupport.CloseMessageBox(() => back = DBFieldInfoManager.FormToObject(new Sample { MenuInfos = new List<MenuInfo>() }, form)));

            Assert.Equal("n", back.Name);
            Assert.True(back.Flag);
            Assert.Equal(TemplateType.TwoTableEditForLR, back.Kind);
            Assert.Equal("y", back.Choice);
            Assert.Equal(new DateTime(2024, 5, 6), back.Day.Date);
            Assert.Equal(7, back.Count);
            Assert.Equal(picture.Size, DBFieldInfoManager.ByteArrayToImage(back.Pic).Size);
            MenuInfo menu = back.MenuInfos.Single();
            Assert.Equal("菜单", menu.Caption);
            Assert.True(menu.Check);
            Assert.Equal("1", menu.SqlID["a"]);

            // With no background image the picture maps back to null, and the menu grid still
            // gives its one row.
            pictureBox.BackgroundImage = null;
            Sample cleared = null;
            TestSupport.CloseMessageBox(() => cleared = DBFieldInfoManager.FormToObject(new Sample { MenuInfos = new List<MenuInfo>() }, form));
            Assert.Null(cleared.Pic);
            Assert.Single(cleared.MenuInfos);
        }

        [Fact]
        public void AreaFieldsShowInACoreUltraGridAndAreReadBack()
        {
            // Table F gets one column per QueryField property, with the same types, so the grid
            // can hold query fields.
            DataTable table = new DataTable("F");
            foreach (var property in typeof(QueryField).GetProperties())
                table.Columns.Add(property.Name, property.PropertyType);
            DataSet data = new DataSet();
            data.Tables.Add(table);
            CoreUltraGrid grid = new CoreUltraGrid { Name = "ug_QueryFieldInfos", DataMember = "F", DataSource = new BindingSource(data, "F") };
            Panel area = new Panel { Name = "q1" };
            // The grid sits three panels below the panel named q1, which gives the area name; the
            // grid itself is matched by its ug_ prefix and property name.
            Control holder = area;
            for (int i = 0; i < 3; i++)
            {
                Panel inner = new Panel();
                holder.Controls.Add(inner);
                holder = inner;
            }
            holder.Controls.Add(grid);
            Configuration config = NewConfiguration();

            // Writing the configuration fills one row and leaves it Unchanged, so the loaded rows
            // count as accepted.
            DBFieldInfoManager.ObjcetToForm(config, area);
            Assert.Equal(1, table.Rows.Count);
            Assert.Equal(DataRowState.Unchanged, table.Rows[0].RowState);
            // Reading back builds a QueryArea under key q1 with its AreaName and its one field.
            Configuration back = DBFieldInfoManager.FormToObject(new Configuration(), area);

            QueryArea query = (QueryArea)back.QueryInfos["q1"];
            Assert.Equal("q1", query.AreaName);
            Assert.Equal("NAME", query.QueryFieldInfos.Single().NAME);
            Assert.Equal("TextBox", query.QueryFieldInfos.Single().ControlType);
        }

        [Fact]
        public void ImagesConvertAndCellAttributesSortByIndex()
        {
            Bitmap bitmap = new Bitmap(5, 3);
            // The Image overload and the Bitmap overload of ImageToByteArray both keep the size.
            Assert.Equal(new Size(5, 3), DBFieldInfoManager.ByteArrayToImage(DBFieldInfoManager.ImageToByteArray((Image)bitmap)).Size);
            Assert.Equal(new Size(5, 3), DBFieldInfoManager.ByteArrayToImage(DBFieldInfoManager.ImageToByteArray(bitmap)).Size);

            // The properties are passed in reverse, and the result comes back sorted by each
            // attribute's Index: two at 0, none at 4, and entry 6 carrying the expected CnText.
            List<GridCellAttr> attributes = DBFieldInfoManager.GetSortCellAttribute(typeof(BaseField).GetProperties().Reverse().ToArray());
            Assert.Equal(new[] { 0, 0, 1, 2, 3, 5, 6, 7 }, attributes.Select(a => a.Index));
            Assert.Equal("数据精度", attributes[6].CnText);
        }
    }
}
