/*
 * Tests ControlFactory's ways of copying WinForms controls: through a byte array, a clone, an XML
 * element, a file and the clipboard. It also tests building a control from a type name and
 * rejecting an XML value that does not hold a control. AssertButton is the shared check, and it
 * compares only Name, Text and Left. The last test checks that CBFormCtrlItem leaves out a
 * property whose value cannot be serialized.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using CoreControlLibrary.Drawer.Serialize;
using Xunit;

namespace Enterprise.Tests.CoreControlLibrary
{
    public class ControlFactoryTests
    {
        private static Panel NewPanel()
        {
            Panel panel = new Panel();
            panel.Controls.Add(new Label { Name = "lbl" });
            panel.Controls.Add(new Button { Name = "b", Text = "t", Left = 30 });
            panel.Controls.Add(new CheckBox { Name = "c", Checked = true });
            return panel;
        }

        private static void AssertButton(object ctrl)
        {
            Button button = Assert.IsType<Button>(ctrl);
            Assert.Equal("b", button.Name);
            Assert.Equal("t", button.Text);
            Assert.Equal(30, button.Left);
        }

        [Fact]
        public void SingleControlRoundTripsThroughBytesCloneAndXml()
        {
            Button source = new Button { Name = "b", Text = "t", Left = 30, Cursor = Cursors.Hand };
            // The single-control SerializeCtrls overload returns bytes, which DeserializeCtrl
            // turns back into a Button; the Cursor set above is not checked.
            AssertButton(ControlFactory.DeserializeCtrl(ControlFactory.SerializeCtrls(source)));
            AssertButton(ControlFactory.CloneCtrl(source));

            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("Root"));
            // This overload writes into the given element, and DeserializeCtrl then reads from
            // that same element.
            ControlFactory.SerializeCtrls(source, doc.DocumentElement);
            AssertButton(ControlFactory.DeserializeCtrl(doc.DocumentElement));
        }

        [Fact]
        public void CollectionRoundTripsThroughXmlKeepingTheFirstControl()
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("Root"));
            ControlFactory.SerializeCtrls(NewPanel().Controls, doc.DocumentElement);

            Panel target = new Panel();
            Label first = new Label();
            target.Controls.Add(first);
            target.Controls.Add(new TextBox());
            // The target starts with a Label and a TextBox. The expected result is the target's
            // own Label at index 0 followed by the source's Button and CheckBox, three controls in
            // all. The TextBox and the source's label are gone.
            ControlFactory.DeserializeCtrls(target.Controls, doc.DocumentElement);

            Assert.Equal(3, target.Controls.Count);
            Assert.Same(first, target.Controls[0]);
            AssertButton(target.Controls[1]);
            Assert.True(Assert.IsType<CheckBox>(target.Controls[2]).Checked);
        }

        [Fact]
        public void FileReaderReadsWhatTheFileWriterWrites()
        {
            // GetTempFileName creates the file, so the finally block always has a file to delete.
            string file = Path.GetTempFileName();
            try
            {
                ControlFactory.SerializeCtrls2File(NewPanel().Controls, file);
                Panel target = new Panel();
                Label first = new Label();
                target.Controls.Add(first);
                ControlFactory.DeserializeCtrlsFromFile(target.Controls, file);

                // Unlike the XML element path, the file path keeps every source control. The
                // result is four controls, with the source's "lbl" following the target's own
                // Label.
                Assert.Equal(4, target.Controls.Count);
                Assert.Same(first, target.Controls[0]);
                Assert.Equal("lbl", target.Controls[1].Name);
                AssertButton(target.Controls[2]);
                Assert.True(Assert.IsType<CheckBox>(target.Controls[3]).Checked);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ControlsComeBackFromTheClipboard()
        {
            ControlFactory.CopyCtrl2ClipBoard(new Button { Name = "b", Text = "t", Left = 30 });
            AssertButton(ControlFactory.GetCtrlFromClipBoard());

            Panel panel = NewPanel();
            // Only the Button and CheckBox are copied, and they are expected back in the same
            // order.
            ControlFactory.CopyCtrls2ClipBoard(new object[] { panel.Controls[1], panel.Controls[2] });
            object[] ctrls = ControlFactory.GetCtrlsFromClipBoard();
            Assert.Equal(2, ctrls.Length);
            AssertButton(ctrls[0]);
            Assert.True(Assert.IsType<CheckBox>(ctrls[1]).Checked);
        }

        [Fact]
        public void CreateControlFallsBackToAPlainControl()
        {
            Assert.IsType<Button>(ControlFactory.CreateControl("System.Windows.Forms.Button"));
            // An unknown type name gives a plain Control rather than an exception.
            Assert.IsType<Control>(ControlFactory.CreateControl("No.Such.Widget"));
        }

        [Fact]
        public void AForeignObjectInTheXmlIsRefusedBeforeItIsBuilt()
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // The bytes of a Version object, which is not a control, are base64-encoded into the
            // Value element. DeserializeCtrl is expected to throw SerializationException for them.
            new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(ms, new Version(1, 2));
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<Root><Control><Value>" + Convert.ToBase64String(ms.ToArray()) + "</Value></Control></Root>");
            Assert.Throws<System.Runtime.Serialization.SerializationException>(() => ControlFactory.DeserializeCtrl(doc.DocumentElement));
        }

        [Fact]
        public void AValueThatDoesNotSerializeIsLeftOut()
        {
            // Tag holds a Label, and the property list is expected to omit Tag while keeping Name.
            Button source = new Button { Name = "b", Tag = new Label() };
            CBFormCtrlItem item = new CBFormCtrlItem(source);
            Assert.False(item.PropertyList.Contains("Tag"));
            Assert.Equal("b", item.PropertyList["Name"]);
        }
    }
}
