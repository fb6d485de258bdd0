/*
 * Date picker, and a time-only subclass, that expose the date as text through IControl. The string
 * Value hides the base picker's DateTime Value, and Text is routed through it, so both setters
 * parse the text and then set the picker's date.
 */
using System;
using System.Windows.Forms;
using CoreBpmUtility.SqlFilter;

namespace CoreBpmUtility.ExtendControl
{
    public class CDateTime : DateTimePicker, IControl
    {
        private FieldType m_fieldType = FieldType.DateTime;
        private SqlOperators m_Operator = SqlOperators.Equal;

        public string FieldName { get; set; }

        public FieldType FieldType
        {
            get { return m_fieldType; }
            set { m_fieldType = value; }
        }

        public SqlOperators Operator
        {
            get { return m_Operator; }
            set { m_Operator = value; }
        }

        /// <summary>
        /// 按 CustomFormat（未设置时为 yyyy-MM-dd）格式化的日期。不能解析的文本被忽略。
        /// </summary>
        public new string Value
        {
            // CustomFormat is used even when Format is not Custom, so this text can differ from
            // what the picker shows.
            get { return base.Value.ToString(string.IsNullOrEmpty(CustomFormat) ? "yyyy-MM-dd" : CustomFormat); }
            set
            {
                DateTime date;
                // Parsing uses the current culture; a time-only string such as 13:45:00 gets the
                // current date.
                if (DateTime.TryParse(value, out date))
                    base.Value = date;
            }
        }

        /// <summary>
        /// 同 Value：不能解析的文本被忽略（设计器用 Text 给新控件命名）
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set { Value = value; }
        }
    }

    /// <summary>
    /// 时分秒控件，值的格式为 HH:mm:ss
    /// </summary>
    public class CTimePicker : CDateTime
    {
        public CTimePicker()
        {
            Format = DateTimePickerFormat.Custom;
            // With Format set to Custom the picker shows this pattern, and the Value getter
            // returns text in the same pattern.
            CustomFormat = "HH:mm:ss";
            ShowUpDown = true;
        }
    }
}
