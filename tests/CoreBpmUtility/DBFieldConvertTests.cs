/*
 * Checks how DBFieldConvert.FieldConvert turns add, edit and query field definitions into
 * FieldInfo. The field type follows ControlType, or DATA_TYPE when no control type is given.
 * Length, scale, default and data-source settings carry over to the result.
 */
using System.Linq;
using CoreBpm.Utility;
using CoreBpmUtility.ExtendControl;
using Xunit;

namespace Enterprise.Tests.CoreBpmUtility
{
    public class DBFieldConvertTests
    {
        [Fact]
        public void TheControlTypePicksTheFieldType()
        {
            string[] kinds = { "DateTime", "NumericUpDown", "TextBox", "DropDownList", "CheckBoxList", "CTimePicker" };
            FieldType[] types = kinds.Select(k => DBFieldConvert.FieldConvert(new AddField { NAME = "F", ControlType = k }).FieldType).ToArray();
            // Only DateTime and NumericUpDown change the type; every other control kind here maps
            // to String.
            Assert.Equal(new[] { FieldType.DateTime, FieldType.Numeric, FieldType.String, FieldType.String, FieldType.String, FieldType.String }, types);

            Assert.Equal(FieldType.DateTime, DBFieldConvert.FieldConvert(new EditField { NAME = "F", DATA_TYPE = "DATE" }).FieldType);
            Assert.Equal(FieldType.Numeric, DBFieldConvert.FieldConvert(new QueryField { NAME = "F", DATA_TYPE = "NUMBER" }).FieldType);
            // ControlType also sets ItemsType for list controls.
            Assert.Equal(ListControlType.CheckBoxList, DBFieldConvert.FieldConvert(new QueryField { NAME = "F", ControlType = "CheckBoxList" }).ItemsType);
        }

        [Fact]
        public void TheFieldSettingsCarryOver()
        {
            FieldInfo info = DBFieldConvert.FieldConvert(new EditField { NAME = "PRICE", ControlType = "NumericUpDown", DATA_LEN = "8", DATA_SCALE = "2", Default = "1.5", DataSourceID = "q1", DataSourceType = "SQlQuery" });
            Assert.Equal("PRICE", info.FieldName);
            Assert.Equal("PRICE", info.ViewName);
            // DATA_SCALE 2 gives a format with two decimals. MaxValue 999999 has six digits, which
            // is DATA_LEN 8 less the scale of 2.
            Assert.Equal("0.00", info.CustomFormat);
            Assert.Equal(999999, info.MaxValue);
            Assert.Equal(8, info.MaxLength);
            Assert.Equal("1.5", info.DefaultValue);
            Assert.Equal("q1", info.DataSourceID);
            Assert.Equal(global::CoreBpm.Utility.DataSourceType.SQlQuery, info.DataSourceType);
            Assert.True(info.Enabled);

            FieldInfo whole = DBFieldConvert.FieldConvert(new AddField { NAME = "QTY", TEXT = "数量", ControlType = "NumericUpDown" });
            // When TEXT is set it becomes ViewName; without it, ViewName repeats NAME, as with
            // PRICE above.
            Assert.Equal("数量", whole.ViewName);
            Assert.Equal("", whole.CustomFormat);
            // Without length or scale, the format is empty, MaxValue is int.MaxValue, and the data
            // source type falls back to CustomDataSource.
            Assert.Equal(int.MaxValue, whole.MaxValue);
            Assert.Equal(global::CoreBpm.Utility.DataSourceType.CustomDataSource, whole.DataSourceType);
        }
    }
}
