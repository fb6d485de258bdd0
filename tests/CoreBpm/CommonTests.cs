/*
 * Exercises Common.AddControl, which builds a control from a type name, names it with a per-type
 * prefix and a running counter, and places it in a container at a screen point mapped into that
 * container. It also exercises Common.ControlAutoArrange, which lays out a group box's children in
 * rows. Each test starts from a new Form, so every container sits inside a parent form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CoreBpm.Utility.Control;
using Infragistics.Win.Misc;
using Xunit;

namespace Enterprise.Tests.CoreBpm
{
    using Common = global::CoreBpm.Utility.Control.Common;

    public class CommonTests
    {
        [Fact]
        public void AddControlNamesPlacesAndAddsTheControl()
        {
            Form form = new Form();
            Panel panel = new Panel();
            form.Controls.Add(panel);
            // The point is in screen coordinates, and AddControl maps it back into the panel, so
            // the control ends up at client point (20, 30).
            Point point = panel.PointToScreen(new Point(20, 30));

            Control first = Common.AddControl("TextBox", panel, form, point, "abc");
            // The same type is added twice, so the counter advances and the names are txt1 then
            // txt2; the text argument can be left out.
            Control second = Common.AddControl("TextBox", panel, form, point);

            Assert.IsType<TextBox>(first);
            Assert.Equal("txt1", first.Name);
            Assert.Equal("txt2", second.Name);
            Assert.Equal("abc", first.Text);
            Assert.Equal(new Point(20, 30), first.Location);
            Assert.Same(panel, first.Parent);
            // An unknown type name and a null container each throw a plain Exception with a fixed
            // message.
            Assert.Equal("未找到对应的控件！", Assert.Throws<Exception>(() => Common.AddControl("NoSuchControl", panel, form, point)).Message);
            Assert.Equal("未找到父容器！", Assert.Throws<Exception>(() => Common.AddControl("TextBox", null, form, point)).Message);
        }

        [Fact]
        public void ControlsGoIntoTheInnerPanelOfAGroupBoxAndAreArrangedFourToARow()
        {
            Form form = new Form();
            UltraExpandableGroupBox box = new UltraExpandableGroupBox();
            form.Controls.Add(box);
            for (int i = 0; i < 6; i++)
                Common.AddControl("Label", box, form, box.PointToScreen(Point.Empty), "l" + i);

            // The labels are passed the group box itself but land in its inner Panel, so they are
            // counted through box.Panel.
            Assert.Equal(6, box.Panel.Controls.Count);
            Common.ControlAutoArrange(box);
            // Columns are 155 apart (10, 165, 320, 475) and rows 30 apart, so index 3 ends the
            // first row at x 475 and index 5 is the second column of the second row at (165, 35).
            Assert.Equal(new Point(10, 5), box.Panel.Controls[0].Location);
            Assert.Equal(new Point(475, 5), box.Panel.Controls[3].Location);
            Assert.Equal(new Point(165, 35), box.Panel.Controls[5].Location);
        }

        [Fact]
        public void TabControlsGetTwoPagesAndTakeChildrenOnTheSelectedOne()
        {
            Form form = new Form();
            // Creating a TabControl gives it two pages; a control added to the TabControl
            // afterwards goes onto the selected page and gets the chk prefix.
            TabControl tabs = (TabControl)Common.AddControl("TabControl", form, form, Point.Empty, "");
            Common.AddControl("CheckBox", tabs, form, Point.Empty, "c");
            Assert.Equal(2, tabs.TabPages.Count);
            Assert.IsType<CheckBox>(tabs.SelectedTab.Controls[0]);
            Assert.Equal("chk1", tabs.SelectedTab.Controls[0].Name);
        }
    }
}
