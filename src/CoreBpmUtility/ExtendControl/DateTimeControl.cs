/*
 * Range input made of two date pickers, the first with operator >= and the second with <=; the
 * setters copy each value to both. The protected constructor takes the two pickers so
 * TimePickerControl can supply CTimePicker instances. InitializeComponent only lays out what was
 * passed, so both pickers must be non-null before it runs.
 */
using System.Windows.Forms;
using CoreBpmUtility.SqlFilter;

namespace CoreBpmUtility.ExtendControl
{
    /// <summary>
    /// 日期范围查询控件：起始日期（&gt;=）和截止日期（&lt;=）
    /// </summary>
    public class DateTimeControl : UserControl
    {
        private CDateTime dtFrom;
        private CDateTime dtTo;
        private FieldInfo m_fieldInfo;

        public DateTimeControl()
            : this(new CDateTime(), new CDateTime())
        {
        }

        protected DateTimeControl(CDateTime from, CDateTime to)
        {
            dtFrom = from;
            dtTo = to;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // dtFrom
            // 
            this.dtFrom.Location = new System.Drawing.Point(0, 0);
            this.dtFrom.Name = "dtFrom";
            this.dtFrom.Operator = SqlOperators.GreaterThanOrEqual;
            this.dtFrom.Size = new System.Drawing.Size(120, 21);
            this.dtFrom.TabIndex = 0;
            // 
            // dtTo
            // 
            this.dtTo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.dtTo.Location = new System.Drawing.Point(125, 0);
            this.dtTo.Name = "dtTo";
            this.dtTo.Operator = SqlOperators.LessThanOrEqual;
            this.dtTo.Size = new System.Drawing.Size(120, 21);
            this.dtTo.TabIndex = 1;
            // 
            // DateTimeControl
            // 
            this.Controls.Add(this.dtFrom);
            this.Controls.Add(this.dtTo);
            this.Name = "DateTimeControl";
            this.Size = new System.Drawing.Size(245, 23);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 字段信息，字段名传给两个日期控件
        /// </summary>
        public FieldInfo FieldInfo
        {
            get { return m_fieldInfo; }
            set
            {
                m_fieldInfo = value;
                dtFrom.FieldName = dtTo.FieldName = value.FieldName;
            }
        }

        public string CustomFormat
        {
            get { return dtFrom.CustomFormat; }
            set
            {
                dtFrom.CustomFormat = dtTo.CustomFormat = value;
                // Format must be Custom for the pickers to show CustomFormat.
                dtFrom.Format = dtTo.Format = DateTimePickerFormat.Custom;
            }
        }

        /// <summary>
        /// 两个日期控件的初始值
        /// </summary>
        public string DefaultValue
        {
            // Reads only the start picker.
            get { return dtFrom.Value; }
            set { dtFrom.Value = dtTo.Value = value; }
        }
    }

    /// <summary>
    /// 时分秒范围查询控件
    /// </summary>
    public class TimePickerControl : DateTimeControl
    {
        public TimePickerControl()
            : base(new CTimePicker(), new CTimePicker())
        {
            // Replaces the base Name "DateTimeControl" set in InitializeComponent.
            Name = "TimePickerControl";
        }
    }
}
