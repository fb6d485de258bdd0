/*
 * A user control that paints a grouped bar chart from DataSource. Setting DataSource triggers a
 * repaint. OnPaint picks the numeric series columns, scales every bar to the largest value and
 * draws one group per row. The back button raises BackClick.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CoreBpm.Utility.CtlFactory
{
    /// <summary>
    /// 表格的图表页：按行画柱状图，第一列为分类，其余数值列各为一组柱子。返回按钮触发 BackClick。
    /// </summary>
    public class CoreUltraGridChart : UserControl
    {
        /// <summary>
        /// Series s uses colour s % 5, so a sixth series reuses SteelBlue.
        /// </summary>
        private static readonly Color[] SeriesColors = { Color.SteelBlue, Color.IndianRed, Color.SeaGreen, Color.Goldenrod, Color.MediumPurple };
        private DataTable _dataSource;
        private Button btnBack;

        public delegate void BackClickDelegate();

        /// <summary>
        /// 点击返回按钮
        /// </summary>
        public event BackClickDelegate BackClick;

        public CoreUltraGridChart()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.btnBack = new Button();
            this.SuspendLayout();
            // 
            // btnBack
            // 
            this.btnBack.Location = new Point(3, 3);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(60, 23);
            this.btnBack.Text = "返回";
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            // 
            // CoreUltraGridChart
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.btnBack);
            this.DoubleBuffered = true;
            this.Name = "CoreUltraGridChart";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 要画的数据
        /// </summary>
        public DataTable DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                // Invalidates so that OnPaint redraws with the new data.
                Invalidate();
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // Nothing happens when no handler is subscribed.
            if (BackClick != null)
                BackClick();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // With no table or no rows, only the back button is shown.
            if (_dataSource == null || _dataSource.Rows.Count == 0) return;
            List<DataColumn> series = new List<DataColumn>();
            foreach (DataColumn column in _dataSource.Columns)
            {
                // Column 0 holds the category and is skipped even if it is numeric. Columns of
                // other types are skipped too.
                if (column.Ordinal > 0 && IsNumeric(column.DataType))
                    series.Add(column);
            }
            if (series.Count == 0) return;

            // Starts at 0 and ignores DBNull. If no value is above 0, the check below draws
            // nothing.
            double max = 0;
            foreach (DataRow row in _dataSource.Rows)
            {
                foreach (DataColumn column in series)
                {
                    if (row[column] != DBNull.Value)
                        max = Math.Max(max, Convert.ToDouble(row[column]));
                }
            }
            // Margins are 40 left, 20 right, 35 top (below the back button) and 40 bottom for the
            // category labels.
            Rectangle area = new Rectangle(40, 35, Width - 60, Height - 75);
            if (max <= 0 || area.Width <= 0 || area.Height <= 0) return;

            // For example, with an area 560 wide, 4 rows and 2 series, each group is 140 wide.
            // Each bar is 140×0.8/2 = 56 wide, with 14 left empty on each side of the group.
            float groupWidth = area.Width / (float)_dataSource.Rows.Count;
            float barWidth = groupWidth * 0.8f / series.Count;
            e.Graphics.DrawLine(Pens.Black, area.Left, area.Bottom, area.Right, area.Bottom);
            for (int r = 0; r < _dataSource.Rows.Count; r++)
            {
                DataRow row = _dataSource.Rows[r];
                float left = area.Left + r * groupWidth + groupWidth * 0.1f;
                for (int s = 0; s < series.Count; s++)
                {
                    double value = row[series[s]] == DBNull.Value ? 0 : Convert.ToDouble(row[series[s]]);
                    // Scaled to the largest value, so a value of half the maximum fills half the
                    // area height. Nulls count as 0.
                    float height = (float)(value / max * area.Height);
                    using (Brush brush = new SolidBrush(SeriesColors[s % SeriesColors.Length]))
                        e.Graphics.FillRectangle(brush, left + s * barWidth, area.Bottom - height, barWidth, height);
                }
                // The category text starts at the group's left edge, 4 pixels below the axis.
                e.Graphics.DrawString(Convert.ToString(row[0]), Font, Brushes.Black, left, area.Bottom + 4);
            }
        }

        private static bool IsNumeric(Type type)
        {
            // Only these six types count as numeric.
            return type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(decimal)
                || type == typeof(double) || type == typeof(float);
        }
    }
}
