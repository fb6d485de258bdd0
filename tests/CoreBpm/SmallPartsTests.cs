/*
 * Exercises small helpers one at a time. These are the value-as-text contract of the custom input
 * controls, the date-range control, and the skin applied across a control tree. The rest are the
 * byte conversions, the image cache read from Application_Path, the LRU cache's eviction, and the
 * XML round trip of LayoutRegion. Each test builds its own objects; only the image test touches
 * shared static state and the file system.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using CoreBpm.Utility;
using CoreBpm.Utility.Control;
using CoreBpm.Utility.CtlFactory;
using CoreBpmUtility.Cache;
using CoreBpmUtility.ExtendControl;
using Infragistics.Win.UltraWinTabControl;
using Xunit;

namespace Enterprise.Tests.CoreBpm
{
    public class SmallPartsTests
    {
        /// <summary>
        /// Each item pairs a display text with a value; the value is what Value reads and writes.
        /// </summary>
        private static readonly CListItem[] Kinds = { new CListItem("甲", "A"), new CListItem("乙", "B") };

        [Fact]
        public void InputControlsGiveTheirValuesAsText()
        {
            CDropDownList list = new CDropDownList();
            list.Items.AddRange(Kinds);
            list.Value = "B";
            Assert.Equal("乙", list.Text);
            list.Text = "甲";
            Assert.Equal("A", list.Value);
            // Text that matches no item clears Value to an empty string.
            list.Text = "丙";
            Assert.Equal("", list.Value);

            CNumericUpDown number = new CNumericUpDown { Value = "42" };
            // A string that does not parse as a number is ignored, leaving the last good value.
            number.Value = "not a number";
            Assert.Equal("42", number.Value);

            CCheckBoxList checks = new CCheckBoxList();
            checks.Items.AddRange(Kinds);
            Assert.Equal("", checks.Value);
            // Value can be written in any order but reads back in item order, so B,A reads as A,B.
            // Setting B alone unchecks A.
            checks.Value = "B,A";
            Assert.Equal("A,B", checks.Value);
            checks.Value = "B";
            Assert.Equal("B", checks.Value);

            CDateTime date = new CDateTime { Value = "2024-02-29" };
            date.Value = "not a date";
            Assert.Equal("2024-02-29", date.Value);
            // Value is formatted with CustomFormat, so the same date reads back in the new
            // pattern.
            date.CustomFormat = "dd/MM/yyyy";
            Assert.Equal("29/02/2024", date.Value);
            // A time given without seconds reads back with the seconds added.
            Assert.Equal("13:05:00", new CTimePicker { Value = "13:05" }.Value);
        }

        [Fact]
        public void DateRangeControlReportsBothDatesAndItsCaptionMode()
        {
            CoreDateTimeH range = new CoreDateTimeH();
            range.Value = new ArrayList { new DateTime(2024, 1, 1), new DateTime(2024, 1, 31) };
            Assert.Equal(new ArrayList { new DateTime(2024, 1, 1), new DateTime(2024, 1, 31) }, (ArrayList)range.Value);

            range.CaptionType = CoreUserControlBase.enumCaptionType.CheckBox;
            Assert.Equal(CoreUserControlBase.enumCaptionType.CheckBox, range.CaptionType);
            // With a check-box caption, unchecking it disables both date pickers.
            range.Checked = false;
            Assert.False(range.dateTimePicker1.Enabled);
            Assert.False(range.dateTimePicker2.Enabled);
        }

        [Fact]
        public void SkinStylesLabelsButtonsAndTabControlsOfTheExactTypes()
        {
            Form form = new Form();
            Panel panel = new Panel();
            Label label = new Label();
            LinkLabel link = new LinkLabel();
            Button button = new Button();
            UltraTabControl tabs = new UltraTabControl();
            panel.Controls.AddRange(new Control[] { label, link, button, tabs });
            form.Controls.Add(panel);

            // Called once on the form, the skin still reaches the controls nested inside the
            // panel.
            ControlSkin.SkinSet.SetAllControlSkin(form);

            Assert.Equal(ContentAlignment.MiddleCenter, label.TextAlign);
            Assert.Equal(BorderStyle.Fixed3D, label.BorderStyle);
            // LinkLabel derives from Label but does not get the label border, so the skin matches
            // exact types rather than subclasses.
            Assert.NotEqual(BorderStyle.Fixed3D, link.BorderStyle);
            Assert.Equal(FlatStyle.Flat, button.FlatStyle);
            Assert.Equal(80, tabs.MinTabWidth);
        }

        [Fact]
        public void ConvertRoundTripsBitmapsAndStrings()
        {
            Bitmap bitmap = new Bitmap(3, 2);
            bitmap.SetPixel(1, 1, Color.Red);
            // The bitmap is encoded as PNG bytes; decoding them keeps the size and the single red
            // pixel.
            byte[] png = CoreConvert.BmpToBytes(bitmap);
            Assert.Equal(0x82, png[png.Length - 1]);
            Bitmap back = CoreConvert.BytesToBmp(png);
            Assert.Equal(new Size(3, 2), back.Size);
            Assert.Equal(Color.Red.ToArgb(), back.GetPixel(1, 1).ToArgb());
            // Non-ASCII text survives the round trip from string to bytes and back.
            Assert.Equal("text 文字", CoreConvert.BytesToString(CoreConvert.StringToBytes("text 文字")));
        }

        [Fact]
        public void ImagesAreReadOnceAndThenServedFromTheCache()
        {
            // Builds a fresh temp folder in the layout Application_Path expects, with the toolbar
            // image under images/CoreBpm_ToolBar_Image.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string file = Path.Combine(folder, "images", "CoreBpm_ToolBar_Image", "add.png");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            new Bitmap(8, 8).Save(file, ImageFormat.Png);
            // Application_Path is static, so this changes it for every later caller in the
            // process.
            global::CoreBpm.Utility.View.Common.Application_Path = folder;

            Image image = global::CoreBpm.Utility.View.Common.getIamge("add.png");
            // The 8×8 file comes back as 64×64, so the image is resized on load.
            Assert.Equal(new Size(64, 64), image.Size);
            Directory.Delete(folder, true);
            // The folder has been deleted, so a non-null result here can only come from the cache.
            // A name that was never loaded and is not on disk gives null.
            Assert.NotNull(global::CoreBpm.Utility.View.Common.getIamge("add.png"));
            Assert.Null(global::CoreBpm.Utility.View.Common.getIamge("missing.png"));
        }

        [Fact]
        public void CacheEvictsTheLeastRecentlyUsedEntry()
        {
            // Created with room for 3 entries, then raised to 10 so all ten puts fit.
            LRUCache<string> cache = new LRUCache<string>(3);
            cache.Size = 10;
            for (int i = 0; i < 10; i++)
                cache.Put("k" + i, "v" + i);
            Assert.Equal("v0", cache.Get("k0"));
            // Reading k0 made it the most recent entry, so adding an eleventh entry evicts k1, now
            // the least recently used.
            cache.Put("k10", "v10");

            Assert.Equal("v0", cache.Get("k0"));
            Assert.Null(cache.Get("k1"));
            Assert.Equal("v10", cache.Get("k10"));

            LRUCache<string> shrunk = new LRUCache<string>(20);
            for (int i = 0; i < 15; i++)
                shrunk.Put("k" + i, "v" + i);
            // Shrinking to 10 while holding 15 entries and then adding one more keeps only the 10
            // newest. k0 through k5 are gone, and k6 through k14 remain along with new.
            shrunk.Size = 10;
            shrunk.Put("new", "v");
            Assert.Null(shrunk.Get("k5"));
            Assert.Equal("v6", shrunk.Get("k6"));
        }

        [Fact]
        public void LayoutRegionRoundTripsThroughXml()
        {
            // CustomAttr is a SerializableDictionary because XmlSerializer cannot write a plain
            // Dictionary.
            LayoutRegion region = new LayoutRegion { RegionCtlName = "r1", Width = 300, ctlRegionType = RegionType.GridArea, CustomAttr = new SerializableDictionary<string, string>() };
            region.CustomAttr.Add("color", "red");
            region.CustomAttr.Add("font", "宋体");
            XmlSerializer serializer = new XmlSerializer(typeof(LayoutRegion));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, region);

            LayoutRegion back = (LayoutRegion)serializer.Deserialize(new StringReader(writer.ToString()));
            Assert.Equal("r1", back.RegionCtlName);
            Assert.Equal(300, back.Width);
            Assert.Equal(RegionType.GridArea, back.ctlRegionType);
            Assert.Equal(2, back.CustomAttr.Count);
            Assert.Equal("宋体", back.CustomAttr["font"]);
        }
    }
}
