/*
 * A NumericUpDown that carries field name, field type (Numeric by default) and SQL operator for
 * IControl, and exposes Value as a string.
 */
using System.Windows.Forms;
using CoreBpm.Utility;
using CoreBpmUtility.SqlFilter;

namespace CoreBpmUtility.ExtendControl
{
    public class CNumericUpDown : NumericUpDown,IControl
    {
        private string m_fieldName;
        private FieldType m_fieldType = FieldType.Numeric;
        private SqlOperators m_Operator = SqlOperators.Equal;

        public CNumericUpDown()
        {

        }

        public string FieldName
        {
            get
            {
                return this.m_fieldName;
            }
            set
            {
                this.m_fieldName = value;
            }
        }

        public FieldType FieldType
        {
            get
            {
                return m_fieldType;
            }
            set
            {
                m_fieldType = value;
            }
        }

        public SqlOperators Operator
        {
            get
            {
                return this.m_Operator;
            }
            set
            {
                this.m_Operator = value;
            }
        }

        public new string Value
        {
            get
            {
                // Uses decimal.ToString with the current culture, so the stored scale is kept in
                // the text.
                return base.Value.ToString();
            }
            set
            {
                // Text that does not parse as a decimal in the current culture, such as "abc",
                // leaves the value unchanged. A parsed value outside Minimum to Maximum makes
                // NumericUpDown throw ArgumentOutOfRangeException.
                decimal decimalValue = new decimal(0);
                if(decimal.TryParse(value, out decimalValue))
                {
                base.Value = decimalValue;
            }
        }
        }
        string dataSourceId;
        public string DataSourceID
        {
            get
            {
                return dataSourceId;
            }
            set
            {
                this.dataSourceId = value;
            }
        }

        DataSourceType dataSourceType;
        public DataSourceType DataSourceType
        {
            get
            {
                return dataSourceType;
            }
            set
            {
                this.dataSourceType = value;
            }
        }
    }
}
