/*
 * Drives CoreControlLayout.InitPanel, which turns field settings into a panel of labelled inputs,
 * one per named field, kept in Field_InputControl, with the rows' total height in ContentHeight.
 * The tests check which input class each ControlType gives on insert, update and search panels,
 * and the widths and heights that follow. One test calls the CreateControl factory directly.
 * Another runs InitPanel against a designer host, so inputs get site names and the popup form's
 * CoreBind gets verification rules. The constructor installs the naming settings through
 * TestSupport before each test.
 */
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using Common.ExtendControl;
using CoreBpm.Utility;
using CoreBpm.Utility.Control;
using CoreBpm.Utility.CtlFactory.ExtendControl;
using CoreBpm.Utility.FmTemplate;
using CoreBpmUtility.ExtendControl;
using Xunit;

namespace Enterprise.Tests.CoreBpm
{
    public class CoreControlLayoutTests
    {
        /// <summary>
        /// These six control types appear in the same order as the expected type arrays below.
        /// </summary>
        private static readonly string[] Kinds = { "TextBox", "DropDownList", "DateTime", "NumericUpDown", "CheckBoxList", "CTimePicker" };

        public CoreControlLayoutTests()
        {
            TestSupport.InstallNameConfig();
        }

        /// <summary>
        /// Builds one required field per kind, named F_ plus the kind, with length 20; ControlType
        /// is set by reflection on the concrete type T.
        /// </summary>
        private static T[] Fields<T>() where T : BaseField, new()
        {
            return Kinds.Select(k =>
            {
                T field = new T { NAME = "F_" + k, TEXT = k, NULLABLE = "N", DATA_LEN = "20" };
                typeof(T).GetProperty("ControlType").SetValue(field, k, null);
                return field;
            }).ToArray();
        }

        private static System.Type[] InputTypes(CoreControlLayout layout)
        {
            return layout.Field_InputControl.Values.Select(c => c.GetType()).ToArray();
        }

        [Fact]
        public void InsertAndUpdatePanelsGetOneInputPerControlType()
        {
            CoreControlLayout insert = new CoreControlLayout();
            insert.InitPanel(PanelType.InsertPanel, Fields<AddField>(), null);
            Assert.Equal(new[] { typeof(CTextBox), typeof(CDropDownList), typeof(CDateTime), typeof(CNumericUpDown), typeof(CCheckBoxList), typeof(CTimePicker) }, InputTypes(insert));
            Assert.Equal(Kinds.Select(k => "F_" + k), insert.Field_InputControl.Values.Select(c => ((IControl)c).FieldName));
            // Each insert input is 396 wide and each row is 26 high, so six fields give a height
            // of 156.
            Assert.All(insert.Field_InputControl.Values, c => Assert.Equal(396, c.Width));
            Assert.Equal(26 * 6, insert.ContentHeight);

            CoreControlLayout update = new CoreControlLayout();
            update.InitPanel(PanelType.UpdatePanel, Fields<EditField>(), new List<DBField> { new DBField { NAME = "f_textbox" } });
            Assert.Equal(InputTypes(insert), InputTypes(update));
            // The update panel is given a DBField named f_textbox, and only F_TextBox is disabled,
            // so the name match ignores case.
            Assert.Equal(new[] { false, true, true, true, true, true }, update.Field_InputControl.Values.Select(c => c.Enabled));

            // A field with no name gets no input, and the panel holds only the other two rows.
            CoreControlLayout nameless = new CoreControlLayout();
            // The empty name in the middle is skipped.
            nameless.InitPanel(PanelType.InsertPanel, new[] { "CITY", "", "ZIP" }.Select(n => new AddField { NAME = n, ControlType = "TextBox" }).ToArray(), null);
            Assert.Equal(26 * 2, nameless.ContentHeight);
        }

        [Fact]
        public void SearchPanelGetsRangesForDatesNumbersAndTimes()
        {
            // RowControls of 2 puts two inputs on each row, so six fields take three rows of 26.
            CoreControlLayout layout = new CoreControlLayout { RowControls = 2 };
            layout.InitPanel(PanelType.SearchPanel, Fields<QueryField>(), null);

            // On a search panel, the date, number and time fields get their own range-type
            // controls, which are narrower (245 and 176) or stay at 396.
            Assert.Equal(new[] { typeof(CTextBox), typeof(CDropDownList), typeof(DateTimeControl), typeof(NumericControl), typeof(CCheckBoxList), typeof(TimePickerControl) }, InputTypes(layout));
            Assert.Equal(new[] { 396, 396, 245, 176, 396, 396 }, layout.Field_InputControl.Values.Select(c => c.Width));
            Assert.Equal(26 * 3, layout.ContentHeight);
        }

        [Fact]
        public void InputsStartWithTheirDefaultAndAnIntegerFormatHasNoDecimals()
        {
            CreateControl factory = new CreateControl();
            // DefaultValue becomes the input's starting value, and a CustomFormat of "0" gives the
            // numeric input zero decimal places.
            CTextBox text = (CTextBox)factory.CreateCtl(new FieldInfo("NAME", "名称", FieldType.String) { DefaultValue = "d" }, new AddField { ControlType = "TextBox" }, PanelType.InsertPanel);
            Assert.Equal("d", text.Value);
            CNumericUpDown number = (CNumericUpDown)factory.CreateCtl(new FieldInfo("QTY", "数量", FieldType.Numeric) { CustomFormat = "0" }, new AddField { ControlType = "NumericUpDown" }, PanelType.InsertPanel);
            Assert.Equal(0, number.DecimalPlaces);
        }

        [Fact]
        public void DesignTimeInputsAreNamedFromTheSettingsAndGetRules()
        {
            // FrmPopup is loaded through a DesignSurface, so its root component comes with a
            // designer host that can site new components.
            DesignSurface surface = new DesignSurface();
            surface.BeginLoad(typeof(FrmPopup));
            IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
            FrmPopup popup = (FrmPopup)host.RootComponent;
            // The second field is nullable with DATA_LEN "10,2", the third has no name, and the
            // fourth is a required date.
            AddField[] fields =
            {
                new AddField { NAME = "NAME", TEXT = "名称", ControlType = "TextBox", NULLABLE = "N", DATA_LEN = "20" },
                new AddField { NAME = "NAME2", TEXT = "名称", ControlType = "TextBox", NULLABLE = "Y", DATA_LEN = "10,2" },
                new AddField { NAME = "", TEXT = "无名", ControlType = "TextBox", NULLABLE = "N" },
                new AddField { NAME = "BIRTH", TEXT = "生日", ControlType = "DateTime", NULLABLE = "N" },
            };

            CoreControlLayout layout = new CoreControlLayout();
            layout.InitPanel(PanelType.InsertPanel, fields, null, host);

            Control[] inputs = layout.Field_InputControl.Values.ToArray();
            // Names are a type prefix plus the field NAME; the nameless field gets no input, which
            // leaves three, and the same names are listed on insertElement.
            Assert.Equal(new[] { "txtNAME", "txtNAME2", "dtpBIRTH" }, inputs.Select(c => c.Name));
            // Inputs join the host's container under their names, and their labels are sited with
            // an lbl prefix.
            Assert.Same(inputs[0], host.Container.Components["txtNAME"]);
            Assert.Equal("lblNAME", layout.Field_LabelControl[fields[0]].Site.Name);
            Assert.Equal(new[] { "txtNAME", "txtNAME2", "dtpBIRTH" }, layout.insertElement.InputsName);

            List<VerifyRule> rules = popup.coreBind.GetVerification(inputs[0]).verifyRules;
            // A required text field gets an Empty rule first, then a MaxLength rule taken from
            // DATA_LEN.
            Assert.Equal(new[] { RuleType.Empty, RuleType.MaxLength }, rules.Select(r => r.ruleType).ToArray());
            Assert.Equal(20, rules[1].Maxlength);
            // A nullable field gets only the length rule; with DATA_LEN "10,2" the test expects a
            // limit of 20.
            Assert.Equal(20, Assert.Single(popup.coreBind.GetVerification(inputs[1]).verifyRules).Maxlength);
            // The required date field gets no rules at all.
            Assert.Null(popup.coreBind.GetVerification(inputs[2]));
        }
    }
}
