/*
 * Range input made of two CNumericUpDown boxes, the first with operator >= and the second with <=.
 * Each setter copies the same value to both boxes, so they share field name, decimal places,
 * limits and starting value.
 */
using System.Windows.Forms;
using CoreBpmUtility.ExtendControl;
using CoreBpmUtility.SqlFilter;

namespace Common.ExtendControl
{
    /// <summary>
    /// 数值范围查询控件：最小值（&gt;=）和最大值（&lt;=）
    /// </summary>
    public class NumericControl : UserControl
    {
        private CNumericUpDown numFrom;
        private CNumericUpDown numTo;
        private FieldInfo m_fieldInfo;

        public NumericControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.numFrom = new CNumericUpDown();
            this.numTo = new CNumericUpDown();
            this.SuspendLayout();
            // 
            // numFrom
            // 
            this.numFrom.Location = new System.Drawing.Point(0, 0);
            this.numFrom.Maximum = int.MaxValue;
            this.numFrom.Name = "numFrom";
            this.numFrom.Operator = SqlOperators.GreaterThanOrEqual;
            this.numFrom.Size = new System.Drawing.Size(85, 21);
            this.numFrom.TabIndex = 0;
            // 
            // numTo
            // 
            this.numTo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.numTo.Location = new System.Drawing.Point(91, 0);
            this.numTo.Maximum = int.MaxValue;
            this.numTo.Name = "numTo";
            this.numTo.Operator = SqlOperators.LessThanOrEqual;
            this.numTo.Size = new System.Drawing.Size(85, 21);
            this.numTo.TabIndex = 1;
            // 
            // NumericControl
            // 
            this.Controls.Add(this.numFrom);
            this.Controls.Add(this.numTo);
            this.Name = "NumericControl";
            this.Size = new System.Drawing.Size(176, 23);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 字段信息，字段名传给两个数字控件
        /// </summary>
        public FieldInfo FieldInfo
        {
            get { return m_fieldInfo; }
            set
            {
                m_fieldInfo = value;
                // Reads value.FieldName, so a null FieldInfo cannot be assigned.
                numFrom.FieldName = numTo.FieldName = value.FieldName;
            }
        }

        /// <summary>
        /// 格式中小数点后的位数即小数位数，如 "0.00" 为 2 位
        /// </summary>
        public string CustomFormat
        {
            set
            {
                int dot = string.IsNullOrEmpty(value) ? -1 : value.IndexOf('.');
                // Example "#,##0.000": the dot is at index 5 and the length is 9, giving 9 - 5 - 1
                // = 3 places; a format with no dot, or an empty one, gives 0.
                numFrom.DecimalPlaces = numTo.DecimalPlaces = dot < 0 ? 0 : value.Length - dot - 1;
            }
        }

        /// <summary>
        /// 两个数字控件的初始值
        /// </summary>
        public string DefaultValue
        {
            set { numFrom.Value = numTo.Value = value; }
        }

        public int MaxValue
        {
            set { numFrom.Maximum = numTo.Maximum = value; }
        }

        public int MinValue
        {
            set { numFrom.Minimum = numTo.Minimum = value; }
        }
    }
}
