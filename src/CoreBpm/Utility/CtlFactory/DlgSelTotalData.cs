/*
 * Lets the user choose summary columns of one table and a summary type for each, starting from an
 * existing list of totals. _types maps column name to chosen type. ShowTotals rebuilds _types and
 * the checks from GridTotalsProperty whenever that list or the selected table changes, so
 * DataSource and GridTotalsProperty may be set in either order. Selecting a column shows its type
 * in cmbType, and changing cmbType stores the type for the selected column. OK builds a fresh list
 * from the checked columns only, sets IsChanged and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace CoreBpm.Utility.CtlFactory
{
    /// <summary>
    /// 选择统计：选一张表，勾选要统计的列，并为选中的列选择统计方式
    /// </summary>
    public class DlgSelTotalData : Form
    {
        /// <summary>
        /// May hold names that are not in the current table; those stay unchecked and are not
        /// written back on OK.
        /// </summary>
        private Dictionary<string, SummaryType> _types = new Dictionary<string, SummaryType>();
        private List<GridTotalProperty> _gridTotalsProperty = new List<GridTotalProperty>();
        private bool _isChanged;
        private DataSet _dataSource;
        private ComboBox cmbTable;
        private CheckedListBox clbColumns;
        private ComboBox cmbType;
        private Button btnOK;
        private Button btnCancel;

        public DlgSelTotalData()
        {
            InitializeComponent();
            // Lists every SummaryType value, so cmbType.SelectedItem can be set to any boxed
            // SummaryType and find its match.
            foreach (SummaryType type in Enum.GetValues(typeof(SummaryType)))
                cmbType.Items.Add(type);
        }

        private void InitializeComponent()
        {
            this.cmbTable = new ComboBox();
            this.clbColumns = new CheckedListBox();
            this.cmbType = new ComboBox();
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
            this.clbColumns.Location = new System.Drawing.Point(8, 36);
            this.clbColumns.Name = "clbColumns";
            this.clbColumns.Size = new System.Drawing.Size(260, 172);
            this.clbColumns.SelectedIndexChanged += new EventHandler(this.clbColumns_SelectedIndexChanged);
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbType.Location = new System.Drawing.Point(8, 216);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(260, 20);
            this.cmbType.SelectedIndexChanged += new EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(102, 244);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 23);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(188, 244);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.Text = "取消";
            // 
            // DlgSelTotalData
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(276, 275);
            this.Controls.Add(this.cmbTable);
            this.Controls.Add(this.clbColumns);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgSelTotalData";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "统计";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 列取自所选的表，起初为第一张表
        /// </summary>
        public DataSet DataSource
        {
            set
            {
                _dataSource = value;
                cmbTable.Items.Clear();
                clbColumns.Items.Clear();
                if (value == null) return;
                foreach (DataTable table in value.Tables)
                    cmbTable.Items.Add(table.TableName);
                if (cmbTable.Items.Count > 0)
                    cmbTable.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 已选的统计；确定后为新的选择
        /// </summary>
        public List<GridTotalProperty> GridTotalsProperty
        {
            get { return _gridTotalsProperty; }
            set
            {
                // A null list becomes an empty one, so ShowTotals and the getter never see null.
                _gridTotalsProperty = value ?? new List<GridTotalProperty>();
                ShowTotals();
            }
        }

        /// <summary>
        /// 是否按了确定
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }

        private void ShowTotals()
        {
            _types.Clear();
            // Unchecks everything first so columns dropped from the list do not stay checked; type
            // choices not yet confirmed with OK are discarded.
            for (int i = 0; i < clbColumns.Items.Count; i++)
                clbColumns.SetItemChecked(i, false);
            foreach (GridTotalProperty total in _gridTotalsProperty)
            {
                _types[total.ColumnName] = total.Type;
                int index = clbColumns.Items.IndexOf(total.ColumnName);
                if (index >= 0)
                    clbColumns.SetItemChecked(index, true);
            }
        }

        private void cmbTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            clbColumns.Items.Clear();
            foreach (DataColumn column in _dataSource.Tables[cmbTable.SelectedItem.ToString()].Columns)
                clbColumns.Items.Add(column.ColumnName);
            // Reapplies the stored totals to the new table's columns; type changes made on the
            // previous table and not confirmed are lost.
            ShowTotals();
        }

        private void clbColumns_SelectedIndexChanged(object sender, EventArgs e)
        {
            SummaryType type;
            string column = (string)clbColumns.SelectedItem;
            // Columns without a stored type show Count. Setting SelectedItem can raise cmbType's
            // change handler, which then records that type for the selected column.
            cmbType.SelectedItem = column != null && _types.TryGetValue(column, out type) ? type : SummaryType.Count;
        }

        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (clbColumns.SelectedItem != null && cmbType.SelectedItem != null)
                _types[(string)clbColumns.SelectedItem] = (SummaryType)cmbType.SelectedItem;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _gridTotalsProperty = new List<GridTotalProperty>();
            // CheckedItems enumerates in list order, so totals come out in the table's column
            // order; a checked column that was never given a type gets Count.
            foreach (string column in clbColumns.CheckedItems)
            {
                GridTotalProperty total = new GridTotalProperty();
                total.ColumnName = column;
                SummaryType type;
                total.Type = _types.TryGetValue(column, out type) ? type : SummaryType.Count;
                _gridTotalsProperty.Add(total);
            }
            _isChanged = true;
            // btnOK has no DialogResult of its own, so setting it here closes the modal dialog;
            // Cancel leaves IsChanged false and GridTotalsProperty as it was assigned.
            DialogResult = DialogResult.OK;
        }
    }
}
