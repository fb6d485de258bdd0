/*
 * Drives the design-time editors and property-tab pieces outside a designer. Each test hands an
 * editor an EditorHost, which serves as the type-descriptor context and the editor services at
 * once. A callback then clicks through the editor's modal dialog or picks from its drop-down, and
 * the test checks the value the editor returns. Dialog-based editors run through Edit, which calls
 * EditValue inside TestSupport.AnswerModal with the test's answer callback; drop-down editors are
 * called directly, with a DropDown delegate set on the host. The last tests check which events and
 * properties the event tab and the type converters expose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using CoreBpm.PropertyTab;
using CoreBpm.Utility.Control;
using CoreBpm.Utility.CtlFactory;
using CoreBpm.Utility.CtlFactory.ExtendControl.CoreGridEditor;
using Xunit;

namespace Enterprise.Tests.CoreBpm
{
    public class DesignerEditorTests
    {
        /// <summary>
        /// The design surface's side of an editor call: the edited instance and the editor service.
        /// </summary>
        private class EditorHost : ITypeDescriptorContext, IWindowsFormsEditorService, IEventBindingService
        {
            /// <summary>
            /// Runs in place of showing a drop-down. DropDownControl returns as soon as this
            /// delegate does, so a test can set the list's selection and the editor reads it right
            /// after. By default it does nothing.
            /// </summary>
            public Action<Control> DropDown = c => { };
            /// <summary>
            /// Holds the collection CoreEventTab passes to GetEventProperties, so a test can
            /// inspect the event descriptors the tab built.
            /// </summary>
            public EventDescriptorCollection Events;

            public EditorHost(object instance)
            {
                Instance = instance;
            }

            public object Instance { get; private set; }
            public IContainer Container { get { return null; } }
            public PropertyDescriptor PropertyDescriptor { get { return null; } }
            public bool OnComponentChanging() { return true; }
            public void OnComponentChanged() { }

            /// <summary>
            /// Returns the host itself for any service type it implements, such as the editor
            /// service, the event binding service or the context interfaces, and null for every
            /// other type.
            /// </summary>
            public object GetService(Type serviceType)
            {
                return serviceType.IsInstanceOfType(this) ? this : null;
            }

            public void CloseDropDown() { }
            public void DropDownControl(Control control) { DropDown(control); }
            /// <summary>
            /// Really shows the form modally, which is why dialog-based editors are run through
            /// Edit and its answer callback.
            /// </summary>
            public DialogResult ShowDialog(Form dialog) { return dialog.ShowDialog(); }

            public PropertyDescriptorCollection GetEventProperties(EventDescriptorCollection events)
            {
                Events = events;
                // An empty collection is enough here; the tests only look at what was passed in.
                return new PropertyDescriptorCollection(null);
            }

            public string CreateUniqueMethodName(IComponent component, EventDescriptor e) { return null; }
            public System.Collections.ICollection GetCompatibleMethods(EventDescriptor e) { return null; }
            public EventDescriptor GetEvent(PropertyDescriptor property) { return null; }
            public PropertyDescriptor GetEventProperty(EventDescriptor e) { return null; }
            public bool ShowCode() { return false; }
            public bool ShowCode(int lineNumber) { return false; }
            public bool ShowCode(IComponent component, EventDescriptor e) { return false; }
        }

        /// <summary>
        /// The editor gets the same host as context and as service provider. The result is captured
        /// in the closure because EditValue runs inside AnswerModal.
        /// </summary>
        private static object Edit(System.Drawing.Design.UITypeEditor editor, object instance, object value, Action<Form> answer)
        {
            object result = null;
            EditorHost host = new EditorHost(instance);
            TestSupport.AnswerModal(() => result = editor.EditValue(host, host, value), answer);
            return result;
        }

        private static void Click(Form dialog, string button)
        {
            TestSupport.Find<Button>(dialog, button).PerformClick();
        }

        private static object Selected(Form dialog)
        {
            return TestSupport.Find<PropertyGrid>(dialog, "pgItem").SelectedObject;
        }

        [Fact]
        public void VerificationEditorReturnsTheEditedRules()
        {
            // Starts with an Empty rule followed by a Regex rule.
            Verification verification = new Verification { verifyRules = { new VerifyRule { ruleType = RuleType.Empty }, new VerifyRule { ruleType = RuleType.Regex } } };
            Verification result = (Verification)Edit(new VerificationEditor(), new TextBox(), verification, dialog =>
            {
                // The result below keeps Regex first, so the rule removed here is the Empty one,
                // which is selected when the dialog opens.
                Click(dialog, "btnRemove");
                Click(dialog, "btnAdd");
                ((VerifyRule)Selected(dialog)).ruleType = RuleType.MaxLength;
                Click(dialog, "btnOK");
            });
            Assert.Equal(new[] { RuleType.Regex, RuleType.MaxLength }, result.verifyRules.Select(r => r.ruleType).ToArray());

            // Cancel gives back the very instance that was passed in, not a copy.
            Assert.Same(verification, Edit(new VerificationEditor(), new TextBox(), verification, dialog => Click(dialog, "btnCancel")));
            Assert.Null(Edit(new VerificationEditor(), new TextBox(), verification, dialog =>
            {
                ListBox rules = TestSupport.Find<ListBox>(dialog, "lstItems");
                // Removes the first rule again and again until the list is empty. Confirming an
                // empty list makes the editor return null rather than an empty Verification.
                while (rules.Items.Count > 0)
                {
                    rules.SelectedIndex = 0;
                    Click(dialog, "btnRemove");
                }
                Click(dialog, "btnOK");
            }));
        }

        [Fact]
        public void GridEditorsReturnTheEditedLegendsAndWidths()
        {
            CoreUltraGrid grid = new CoreUltraGrid();
            // Starts from the grid's own GridLegend value; adding one legend and naming it gives a
            // one-element list.
            List<Legend> legends = (List<Legend>)Edit(new CoreUltraGridEditor(), grid, grid.GridLegend, dialog =>
            {
                Click(dialog, "btnAdd");
                ((Legend)Selected(dialog)).ColumnText = "A";
                Click(dialog, "btnOK");
            });
            Assert.Equal("A", legends.Single().ColumnText);

            grid.ColumnWidth = new List<ColumnWidth> { new ColumnWidth("NAME", "名称") { Width = 80 } };
            List<ColumnWidth> widths = (List<ColumnWidth>)Edit(new CoreUltraGridColumnWidthEditor(), grid, grid.ColumnWidth, dialog =>
            {
                // The column-width dialog hides its Add button, so only existing widths can be
                // edited; here the single width of 80 becomes 120.
                Assert.False(TestSupport.Find<Button>(dialog, "btnAdd").Visible);
                ((ColumnWidth)Selected(dialog)).Width = 120;
                Click(dialog, "btnOK");
            });
            Assert.Equal(120, widths.Single().Width);
        }

        [Fact]
        public void ToolItemEditorAddsCustomButtonsAndKeepsTheDefaultOnes()
        {
            CoreUltraGrid grid = new CoreUltraGrid();
            List<GridToolItemProperty> items = (List<GridToolItemProperty>)Edit(new OperateButtonToolEditor(), grid, grid.GridToolItemsProperty, dialog =>
            {
                // The returned list still starts with a default item, so removing here does not
                // take out the default entry.
                Click(dialog, "btnRemove");
                Click(dialog, "btnAdd");
                GridToolItemProperty item = (GridToolItemProperty)Selected(dialog);
                item.Name = "btnPrint";
                item.Text = "打印";
                Click(dialog, "btnOK");
            });
            // Assigning the list back rebuilds the grid's tool strip. The custom item appears
            // under its Name with its Text, and the tsdSet item stays alongside it.
            grid.GridToolItemsProperty = items;

            Assert.True(items.First().isDefault);
            ToolStrip toolBar = TestSupport.Find<ToolStrip>(grid, "toolStrip1");
            Assert.Equal("打印", toolBar.Items["btnPrint"].Text);
            Assert.NotNull(toolBar.Items["tsdSet"]);
        }

        [Fact]
        public void ParameterEditorsPickANameFromTheirLists()
        {
            DataBaseParameter parameter = new DataBaseParameter { ParentControls = { "ug1", "ug2" }, ControlEvents = { "Click", "ToolClick" } };
            EditorHost host = new EditorHost(parameter);
            // ControlsEditor lists the parameter's ParentControls and EventsEditors lists its
            // ControlEvents, so index 1 picks the second name of each.
            host.DropDown = c => ((ListBox)c).SelectedIndex = 1;
            Assert.Equal("ug2", new ControlsEditor().EditValue(host, host, "ug1"));
            Assert.Equal("ToolClick", new EventsEditors().EditValue(host, host, null));

            // With no selection, the editor returns the value it was given unchanged.
            host.DropDown = c => ((ListBox)c).SelectedIndex = -1;
            Assert.Equal("ug1", new ControlsEditor().EditValue(host, host, "ug1"));
        }

        [Fact]
        public void EventTabGroupsEventsByHandlerType()
        {
            // CoreEventTab asks this host for the event binding service. GetProperties then hands
            // the Button's events to GetEventProperties, where the host keeps them.
            EditorHost host = new EditorHost(null);
            CoreEventTab tab = new CoreEventTab(host);
            tab.GetProperties(null, new Button(), null);

            EventDescriptor click = host.Events["Click"];
            // Each event's category is the full name of its handler type, so Click falls under
            // EventHandler and MouseDown under MouseEventHandler.
            Assert.Equal("System.EventHandler", click.Category);
            Assert.Equal("System.Windows.Forms.MouseEventHandler", host.Events["MouseDown"].Category);
            Assert.Equal("CoreBPM扩展事件", tab.TabName);
            Assert.Equal(new Size(16, 16), tab.Bitmap.Size);
        }

        [Fact]
        public void ConvertersShowOnlyThePropertiesOfTheChosenKind()
        {
            DataBaseParameter parameter = new DataBaseParameter();
            // Lists property names in the order the object's type converter reports them.
            Func<object, string[]> names = o => TypeDescriptor.GetConverter(o).GetProperties(o).Cast<PropertyDescriptor>().Select(p => p.Name).ToArray();
            // toolKey stays hidden until EventInfo is ToolClick, and then it comes last.
            Assert.DoesNotContain("toolKey", names(parameter));
            parameter.EventInfo = "ToolClick";
            Assert.Equal("toolKey", names(parameter).Last());

            // In all three cases shown, a VerifyRule exposes errorMessage and ruleType plus only
            // the limits its rule type uses: Max and Min for MaxMin, Maxlength for MaxLength, and
            // none for Empty.
            Assert.Equal(new[] { "errorMessage", "ruleType", "Max", "Min" }, names(new VerifyRule { ruleType = RuleType.MaxMin }));
            Assert.Equal(new[] { "errorMessage", "ruleType", "Maxlength" }, names(new VerifyRule { ruleType = RuleType.MaxLength }));
            Assert.Equal(new[] { "errorMessage", "ruleType" }, names(new VerifyRule { ruleType = RuleType.Empty }));
        }
    }
}
