/*
 * Tests BaseDocument, which wraps a form and finds controls by Name anywhere in its nested control
 * tree. It returns them as BaseElement wrappers that give a value and a field name, read and write
 * properties through attr, and bind an event to a handler method named by a string.
 * getDataObjectCollection gathers the values of the inputs under a named panel, keyed by field
 * name.
 */
using System;
using System.Windows.Forms;
using CoreBpm.Utility.CoreDocument;
using CoreBpm.Utility.Data;
using CoreBpmUtility.ExtendControl;
using Xunit;

namespace Enterprise.Tests.CoreBpm
{
    public class CoreDocumentTests
    {
        /// <summary>
        /// Counts calls: OnClick adds one and records the sender, and OnTextChanged, which takes no
        /// arguments, adds ten, so a total of 11 shows each fired once.
        /// </summary>
        public class Handler
        {
            public int Clicks;
            public object Sender;

            public void OnClick(object sender, EventArgs e)
            {
                Clicks++;
                Sender = sender;
            }

            public void OnTextChanged()
            {
                Clicks += 10;
            }
        }

        /// <summary>
        /// t2 sits one panel deeper than t1, and l1 is a plain Label, so lookups must search nested
        /// containers and cope with non-input controls.
        /// </summary>
        private static Form NewForm()
        {
            Form form = new Form();
            Panel panel = new Panel { Name = "panel1" };
            panel.Controls.Add(new CTextBox { Name = "t1", FieldName = "NAME", Value = "abc" });
            Panel inner = new Panel();
            inner.Controls.Add(new CTextBox { Name = "t2", FieldName = "CODE", Value = "007" });
            inner.Controls.Add(new Label { Name = "l1", Text = "not an input" });
            panel.Controls.Add(inner);
            form.Controls.Add(panel);
            return form;
        }

        [Fact]
        public void ElementsGiveValuesAndDataObjects()
        {
            BaseDocument document = new BaseDocument(NewForm());
            BaseElement element = document.getElementById("t1")[0];
            Assert.Equal("abc", element.Val);
            Assert.Equal("NAME", element.FieldName);
            // A non-input control gives a null value, and an unknown id gives an empty list rather
            // than null.
            Assert.Null(document.getElementById("l1")[0].Val);
            Assert.Empty(document.getElementById("none"));

            DataObjectCollection objects = document.getDataObjectCollection("panel1");
            Assert.Equal("abc", objects.GetDataObject("NAME").Value);
            Assert.Equal("007", objects.GetDataObject("CODE").Value);
            // l1 is not an input, so no data object exists under its name.
            Assert.Null(objects.GetDataObject("l1"));
        }

        [Fact]
        public void AttrReadsAndWritesPropertiesAndRejectsUnknownOnes()
        {
            BaseElement element = new BaseDocument(NewForm()).getElementById("t1")[0];
            element.attr("Text", "x");
            Assert.Equal("x", element.attr("Text"));
            // An unknown property name and a write to a read-only property each throw an Exception
            // whose message names the property.
            Assert.Equal("属性Nothing不正确。", Assert.Throws<Exception>(() => element.attr("Nothing")).Message);
            Assert.Equal("属性HasChildren只读，不能赋值。", Assert.Throws<Exception>(() => element.attr("HasChildren", true)).Message);
        }

        [Fact]
        public void BindCallsTheNamedMethodWhenTheEventFires()
        {
            Form form = NewForm();
            BaseElement element = new BaseDocument(form).getElementById("t1")[0];
            Handler handler = new Handler();
            element.bind(handler, "Click", "OnClick");
            element.bind(handler, "TextChanged", "OnTextChanged");

            CTextBox box = TestSupport.Find<CTextBox>(form, "t1");
            // Control.OnClick is protected, so it is invoked by reflection to raise Click, and
            // setting Text raises TextChanged.
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
            box.Text = "changed";

            Assert.Equal(11, handler.Clicks);
            Assert.Same(box, handler.Sender);
        }
    }
}
