/*
 * Lets the user pick one table of a DataSet and some of its columns, and returns those columns as
 * a new DataTable for a chart. Assigning DataSource lists the table names and selects the first.
 * That selection raises the table-change handler, which lists that table's columns, all checked.
 * ChartDataSource then copies the selected table's default view, keeping only the checked columns
 * in table order rather than the order they were checked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CoreBpm.Utility.CtlFactory
{
    /// <summary>
    /// 选择图表数据：一张表和它的若干列，第一列为分类
    /// </summary>
    public class DlgSelChartData : Form
    {
        private DataSet _dataSource;
        private ComboBox cmbTable;
        private CheckedListBox clbColumns;
        private Button btnOK;
        private Button btnCancel;

        public DlgSelChartData()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.cmbTable = new ComboBox();
            this.clbColumns = new CheckedListBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // cmbTable
            // 
            this.cmbTable.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTable.Location = new System.Drawing.Point(8, 8);
            this.cmbTable.Name = "cmbTable";
            this.cmbTable.Size = new System.Drawing.Size(260, 20);
            this.cmbTable.SelectedIndexChanged += new EventHandler(this.cmbTable_SelectedIndexChanged);
            // 
            // clbColumns
            // 
            this.clbColumns.CheckOnClick = true;
            this.clbColumns.Location = new System.Drawing.Point(8, 36);
            this.clbColumns.Name = "clbColumns";
            this.clbColumns.Size = new System.Drawing.Size(260, 200);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(102, 244);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 23);
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(188, 244);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.Text = "取消";
            // 
            // DlgSelChartData
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(276, 275);
            this.Controls.Add(this.cmbTable);
            this.Controls.Add(this.clbColumns);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgSelChartData";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "图表数据";
            this.ResumeLayout(false);
        }

        public DataSet DataSource
        {
            set
            {
                _dataSource = value;
                // Cleared before the null check, so a null source leaves the table list empty and
                // ChartDataSource returns null.
                cmbTable.Items.Clear();
                if (value == null) return;
                foreach (DataTable table in value.Tables)
                    cmbTable.Items.Add(table.TableName);
                if (cmbTable.Items.Count > 0)
                    cmbTable.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 所选表的全部行、所选的列
        /// </summary>
        public DataTable ChartDataSource
        {
            get
            {
                if (_dataSource == null || cmbTable.SelectedItem == null) return null;
                List<string> columns = new List<string>();
                foreach (object column in clbColumns.CheckedItems)
                    columns.Add(column.ToString());
                return _dataSource.Tables[cmbTable.SelectedItem.ToString()].DefaultView.ToTable(false, columns.ToArray());
            }
        }

        private void cmbTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs only after DataSource has filled the table list, so _dataSource is set here;
            // each switch of table rebuilds the list with every column checked again.
            clbColumns.Items.Clear();
            foreach (DataColumn column in _dataSource.Tables[cmbTable.SelectedItem.ToString()].Columns)
                clbColumns.Items.Add(column.ColumnName, true);
        }
    }
}
