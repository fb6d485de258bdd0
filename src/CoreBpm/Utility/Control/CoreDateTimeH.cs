/*
 * A horizontal date-range input: a caption shown either as a plain label or as a check box,
 * followed by two date pickers for the start and end of a range. Value reads and writes both dates
 * together as a two-element ArrayList, while Text reads and writes only the first picker.
 * CaptionType swaps which caption control is visible. When the check box is the caption, its state
 * enables or disables both pickers together.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace CoreBpm.Utility.Control
{
    public class CoreDateTimeH : CoreUserControlBase
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private CheckBox checkBox1;
        public DateTimePicker dateTimePicker1;
        public DateTimePicker dateTimePicker2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label and the check box sit at the same spot (0,7), so only one of them is visible
        /// at a time. The check box starts checked but hidden, so both pickers begin enabled. The
        /// second picker is anchored top-right, so it stays at the right edge when the control is
        /// widened.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.dateTimePicker1 = new DateTimePicker();
            this.dateTimePicker2 = new DateTimePicker();
            this.checkBox1 = new CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(0, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "label1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "yyyy-MM-dd";
            this.dateTimePicker1.Format = DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(72, 5);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(80, 21);
            this.dateTimePicker1.TabIndex = 8;
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.dateTimePicker2.CustomFormat = "yyyy-MM-dd";
            this.dateTimePicker2.Format = DateTimePickerFormat.Custom;
            this.dateTimePicker2.Location = new System.Drawing.Point(158, 5);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(80, 21);
            this.dateTimePicker2.TabIndex = 9;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(0, 7);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(78, 16);
            this.checkBox1.TabIndex = 10;
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // CoreDateTimeH
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.dateTimePicker2);
            this.Name = "CoreDateTimeH";
            this.Size = new System.Drawing.Size(245, 30);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public CoreDateTimeH()
        {
            InitializeComponent();
        }

        public override string Caption
        {
            get { return label1.Text; }
            // Both caption controls get the same text, so switching CaptionType keeps the caption
            // the user sees.
            set { label1.Text = value; checkBox1.Text = value; }
        }

        public override object Value
        {
            get
            {
                // Index 0 holds the first picker's date and index 1 the second's, the same order
                // the setter reads.
                ArrayList al = new ArrayList();
                al.Add(dateTimePicker1.Value);
                al.Add(dateTimePicker2.Value);
                return al;
            }
            set
            {
                // Any exception here is swallowed. This covers a null or non-ArrayList value,
                // fewer than two items, an item that does not convert, or a date outside a
                // picker's allowed range. If only the second element fails, the first picker keeps
                // its new date.
                try
                {
                    dateTimePicker1.Value = Convert.ToDateTime((value as ArrayList)[0]);
                    dateTimePicker2.Value = Convert.ToDateTime((value as ArrayList)[1]);
                }
                catch { }
            }
        }

        /// <summary>
        /// The caption type last set decides the result, Label by default, so it reads the same
        /// before the control is shown; anything that is not a label is reported as CheckBox.
        /// </summary>
        public override enumCaptionType CaptionType
        {
            get
            {
                if (base.CaptionType == enumCaptionType.Label)
                    return enumCaptionType.Label;
                else
                    return enumCaptionType.CheckBox;
            }
            set
            {
                base.CaptionType = value;
                // Values other than Label and CheckBox are still stored in the base, but they
                // leave both controls' visibility unchanged.
                switch (value)
                {
                    case enumCaptionType.Label:
                        label1.Visible = true;
                        checkBox1.Visible = false;
                        break;
                    case enumCaptionType.CheckBox:
                        label1.Visible = false;
                        checkBox1.Visible = true;
                        break;
                }
            }
        }
        public override string Text
        {
            get { return dateTimePicker1.Text; }
            set { dateTimePicker1.Text = value; }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The chained assignment gives both pickers the check box's state, so unchecking it
            // disables the whole range.
            dateTimePicker1.Enabled = dateTimePicker2.Enabled = checkBox1.Checked;
        }

        public int ControlWidth
        {
            get { return dateTimePicker1.Width; }
            // The getter reports only the first picker's width, so it relies on this setter
            // keeping both widths equal.
            set { dateTimePicker1.Width = value; dateTimePicker2.Width = value; }
        }

        public bool Checked
        {
            get { return checkBox1.Checked; }
            set { checkBox1.Checked = value; }
        }
        public string CustomFormat1
        {
            get { return dateTimePicker1.CustomFormat; }
            set { dateTimePicker1.CustomFormat = value; }
        }
        public DateTimePickerFormat Format1
        {
            get { return dateTimePicker1.Format; }
            set { dateTimePicker1.Format = value; }
        }
        public string CustomFormat2
        {
            get { return dateTimePicker2.CustomFormat; }
            set { dateTimePicker2.CustomFormat = value; }
        }
        public DateTimePickerFormat Format2
        {
            get { return dateTimePicker2.Format; }
            set { dateTimePicker2.Format = value; }
        }
    }
}
