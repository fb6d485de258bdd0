/*
 * Converts add, edit and query field configurations into FieldInfo objects for a form. Each public
 * overload passes its own control type, default and data source values to one private method. That
 * method guesses the field type from keywords, parses length and scale, and derives a number
 * format and a maximum value for numeric fields.
 */
using System;
using CoreBpm.Utility;

namespace CoreBpmUtility.ExtendControl
{
    /// <summary>
    /// 把配置中的新增、编辑、查询字段转换成界面的字段信息
    /// </summary>
    public class DBFieldConvert
    {
        public DBFieldConvert()
        { }

        public static FieldInfo FieldConvert(AddField field)
        {
            return FieldConvert(field, field.ControlType, field.Default, field.DataSourceID, field.DataSourceType);
        }

        public static FieldInfo FieldConvert(EditField field)
        {
            return FieldConvert(field, field.ControlType, field.Default, field.DataSourceID, field.DataSourceType);
        }

        public static FieldInfo FieldConvert(QueryField field)
        {
            return FieldConvert(field, field.ControlType, field.Default, field.DataSourceID, field.DataSourceType);
        }

        /// <summary>
        /// 字段类型取自控件类型（FieldControlType 的名称）；没有控件类型时取自数据类型。
        /// </summary>
        private static FieldInfo FieldConvert(BaseField field, string controlType, string defaultValue, string dataSourceID, string dataSourceType)
        {
            FieldType fieldType = FieldType.String;
            // The guess is made by upper-case substring match. If DATA_TYPE is "NUMBER(10,2)" and
            // no control type is given, it contains "NUM" and gives Numeric. "DATE" is tested
            // first, so any text containing it gives DateTime. Anything else stays String.
            string kind = (string.IsNullOrEmpty(controlType) ? field.DATA_TYPE ?? "" : controlType).ToUpper();
            if (kind.Contains("DATE"))
                fieldType = FieldType.DateTime;
            else if (kind.Contains("NUM") || kind.Contains("INT") || kind.Contains("DEC") || kind.Contains("FLOAT") || kind.Contains("DOUBLE"))
                fieldType = FieldType.Numeric;

            // The caption falls back to NAME when TEXT is null or empty.
            FieldInfo info = new FieldInfo(field.NAME, string.IsNullOrEmpty(field.TEXT) ? field.NAME : field.TEXT, fieldType);
            info.DefaultValue = defaultValue;
            info.DataSourceID = dataSourceID;
            // An empty data source type gives CustomDataSource. Otherwise Enum.Parse is
            // case-sensitive and throws on a name that is not defined.
            info.DataSourceType = string.IsNullOrEmpty(dataSourceType) ? DataSourceType.CustomDataSource : (DataSourceType)Enum.Parse(typeof(DataSourceType), dataSourceType);
            // Only the exact, case-sensitive control type "CheckBoxList" gives CheckBoxList. Every
            // other value gives DropDownList.
            info.ItemsType = controlType == "CheckBoxList" ? ListControlType.CheckBoxList : ListControlType.DropDownList;
            int length, scale;
            // A length or scale that does not parse becomes 0.
            int.TryParse(field.DATA_LEN, out length);
            int.TryParse(field.DATA_SCALE, out scale);
            info.MaxLength = length;
            if (fieldType == FieldType.Numeric)
            {
                // 小数位数如 2 得到 "0.00"；整数位数决定最大值，未知时为 int.MaxValue
                info.CustomFormat = scale > 0 ? "0." + new string('0', scale) : string.Empty;
                int digits = length - scale;
                // With length 10 and scale 2, digits is 8, the format is "0.00" and MaxValue is
                // 99999999. When digits is 0 or less, or 10 or more, MaxValue is int.MaxValue.
                info.MaxValue = digits > 0 && digits < 10 ? (int)Math.Pow(10, digits) - 1 : int.MaxValue;
            }
            return info;
        }
    }
}
