/*
 * Text box acting as an IControl whose Value is its Text, also carrying FieldName, FieldType and
 * Operator. FieldType is String and Operator is Equal unless set.
 */
using System.Windows.Forms;
using CoreBpmUtility.SqlFilter;

namespace CoreBpmUtility.ExtendControl
{
    public class CTextBox : TextBox, IControl
    {
        private FieldType m_fieldType = FieldType.String;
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
        /// 即 Text
        /// </summary>
        public string Value
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
