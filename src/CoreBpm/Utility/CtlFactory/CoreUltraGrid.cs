/*
 * Wraps an Infragistics UltraGrid in a panel along with a caption label, a query-lock button, a
 * right-aligned tool strip, an info panel for legends, and a second tab that holds a chart. Data
 * comes in through DataSource and DataMember. Setting DataSource, and every layout pass, runs
 * RefreshGrid, which applies widths, colors and hidden columns to band 0. Tool strip items tagged
 * "default" are built in and survive SetToolItems; custom buttons are rebuilt from
 * GridToolItemProperty lists and raise ToolStripCustom_Click with the button name. The settings
 * drop-down toggles filtering, grouping and card view, exports, prints, and opens dialogs that
 * build a chart or band 0 summaries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using CoreBpmUtility.FmTemplate;
using Infragistics.Win.UltraWinGrid;
using CoreBpm.Utility.CtlFactory.ExtendControl.CoreGridEditor;


namespace CoreBpm.Utility.CtlFactory
{
    public class CoreUltraGrid : Panel
    {
        /// <summary>
        /// Summaries chosen in the totals dialog. They are handed to the dialog as its starting
        /// state and replaced only when the dialog reports a change.
        /// </summary>
        private List<GridTotalProperty> m_GridTotalsProperty = new List<GridTotalProperty>();
        /// <summary>
        /// Backing list for GridToolItemsProperty. The getter overwrites it with a fresh snapshot
        /// of the tool strip on every read.
        /// </summary>
        private List<GridToolItemProperty> gridToolItemsProperty = new List<GridToolItemProperty>();
        private bool m_IsShowQueryPanel = true;
        private bool m_IsShowInfoPanel = false;
        /// <summary>
        /// Keys of band 0 columns to hide; null means none. The HiddenColumn setter uses the old
        /// list to unhide columns before replacing it.
        /// </summary>
        private List<string> _hiddenColumn = null;
        /// <summary>
        /// Positional styles: entry i applies to band 0 column i.
        /// </summary>
        private List<string> _ColumnStyle = null;
        /// <summary>
        /// Positional highlight flags read by SetColumnColor; null selects the alternating default
        /// pattern.
        /// </summary>
        private List<bool> _columnColor = null;
        private string m_datamember = string.Empty;
        /// <summary>
        /// Header layout entries applied by InitUltraGridColumnHead. Assigning this public field
        /// directly does not apply them; only the GridHeadersProp setter does.
        /// </summary>
        public List<GridHeaderProperty> _GridHeadersProp = null;

        /// <summary>
        /// Legend entries that the GridLegend setter draws as colored labels in pnlInfo.
        /// </summary>
        private List<Legend> m_gridLegend = new List<Legend>();
        /// <summary>
        /// Saved column widths. While empty, the ColumnWidth getter snapshots the grid's current
        /// widths on its next read.
        /// </summary>
        private List<ColumnWidth> _columnWidth = new List<ColumnWidth>();

        /// <summary>
        /// InitializeComponent must run first, because InitGridToolbar and InitGridTitle set images
        /// on the tool strip items and btnLockQuery that it creates.
        /// </summary>
        public CoreUltraGrid()
        {
            InitializeComponent();
            InitGridToolbar();
            InitGridTitle();            
        }

        /// <summary>
        /// Assigns images from the shared resource image list to the built-in tool strip items and
        /// settings menu entries.
        /// </summary>
        private void InitGridToolbar()
        {
           SetToolImage();
        }
                        
        /// <summary>
        /// Reading returns a new snapshot of every top-level item on toolStrip1, with built-in
        /// items marked isDefault. Writing rebuilds the custom buttons through SetToolItems. A read
        /// after a write therefore never returns the list instance that was assigned.
        /// </summary>
        [System.ComponentModel.Editor(typeof(OperateButtonToolEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("操作栏按钮集合")]
        public List<GridToolItemProperty> GridToolItemsProperty
        {
            get {
                GetCurrToolItems(ref gridToolItemsProperty);
                return gridToolItemsProperty; }
            set {
                gridToolItemsProperty = value;
                SetToolItems(value);
            }
        }

        private void InitGridTitle()
        {
            // ImageLayout.None draws the title image at its natural size from the top-left corner,
            // without tiling or stretching.
            this.BackgroundImage = CoreBpm.Resource.Res_Dev_FormModel.GridTitle;
            this.BackgroundImageLayout = ImageLayout.None;
            // Image index 0 matches the initial Tag "0" set in InitializeComponent;
            // btnLockQuery_Click keeps the index and the Tag in step.
            this.btnLockQuery.ImageList = CoreBpm.Resource.GridImageList.ILCoreLockQuery;
            this.btnLockQuery.ImageIndex = 0;
        }

        public bool IsShowQueryPanel
        {
            get { return m_IsShowQueryPanel; }
            // Only shows or hides the lock button; the getter returns the stored flag.
            set { 
                m_IsShowQueryPanel = value;
                this.btnLockQuery.Visible = value;
            }
        }

       /// <summary>
       /// True while btnLockQuery.Tag is "0". That is the designer's starting value, so the
       /// property starts true and flips with each click of the button.
       /// </summary>
       public  bool IsLockQuery
        {
            get
            {
                if (btnLockQuery.Tag.ToString().Equals("0"))
                    return true;
                else
                    return false;
            }
        }


        public bool IsShowInfoPanel
        {
            get { return m_IsShowInfoPanel; }
            set { 
                m_IsShowInfoPanel = value;
                // pnlInfo holds the state label and the legend labels; InitializeComponent starts
                // it hidden.
                pnlInfo.Visible = value;
            }
        }


        /// <summary>
        /// Highlight color for marked columns in SetColumnColor: a pale yellow, RGB 255, 255, 192.
        /// </summary>
        private Color CellBackColor
        {
            get{return Color.FromArgb(255, 255, 192);}
        }
 
        /// <summary>
        /// 设置表格的标题
        /// </summary>
        public string GridCaption
        {
            get { return lblGridCaption.Text; }
            set { lblGridCaption.Text = value; }
        }

        /// <summary>
        /// 不显示的列
        /// </summary>
        public List<string> HiddenColumn
        {
            get { return _hiddenColumn; }
            set
            {
                // Before the list is replaced, every column hidden by the previous list is shown
                // again, so columns dropped from the new list become visible. Example: with old
                // {A, B} and new {B}, A and B are unhidden, then B is hidden again. Names that are
                // not columns of band 0 are skipped through Exists.
                if (_hiddenColumn != null)
                    foreach (string column in _hiddenColumn)
                        if (ultraGrid1.DisplayLayout.Bands[0].Columns.Exists(column)) ultraGrid1.DisplayLayout.Bands[0].Columns[column].Hidden = false;
                _hiddenColumn = value;
                // A null list leaves every previously hidden column visible.
                if (_hiddenColumn == null) return;
                else
                    setHiddenColumn();
            }
        }

        /// <summary>
        /// Hides the band 0 columns named in HiddenColumn and skips unknown names. RefreshGrid
        /// calls it, so the hiding is reapplied on every refresh.
        /// </summary>
        private void setHiddenColumn()
        {
            if (HiddenColumn == null) return;
            foreach (string column in HiddenColumn)
            {
                if (ultraGrid1.DisplayLayout.Bands[0].Columns.Exists(column))
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[column].Hidden = true;
                }
            }
        }

        /// <summary>
        /// 列样式
        /// 合法字符串：CheckBoxList,DateTime,DropDownList,NumericUpDown,TextBox
        /// </summary>
        public List<string> ColumnStyle
        {
            get { return _ColumnStyle; }
            set
            {
                // Styles are applied once, at assignment, by column index, so they target whatever
                // columns band 0 holds at that moment; RefreshGrid does not reapply them. Unknown
                // strings leave a column unchanged. NumericUpDown and TextBox both map to the
                // Default style.
                _ColumnStyle = value;
                if (_ColumnStyle == null) return;
                else
                {
                    for (int i = 0; i < _ColumnStyle.Count; i++)
                    {
                        switch (ColumnStyle[i])
                        {
                            case "CheckBoxList":
                                ultraGrid1.DisplayLayout.Bands[0].Columns[i].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
                                break;
                            case "DateTime":
                                ultraGrid1.DisplayLayout.Bands[0].Columns[i].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DateTime;
                                break;
                            case "DropDownList":
                                ultraGrid1.DisplayLayout.Bands[0].Columns[i].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
                                break;
                            case "NumericUpDown":
                                ultraGrid1.DisplayLayout.Bands[0].Columns[i].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Default;
                                break;
                            case "TextBox":
                                ultraGrid1.DisplayLayout.Bands[0].Columns[i].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Default;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 列背景颜色
        /// </summary>
        public List<bool> ColumnColor
        {
            get { return _columnColor; }
            // Only stores the list; the colors take effect on the next RefreshGrid.
            set { _columnColor = value; }
        }

        /// <summary>
        /// Does nothing until a data source is set. The order matters: position-based or type-based
        /// widths come first, then colors, hidden columns, and finally setColumnWidth. That last
        /// step matches saved widths by column name, so a name match wins over the earlier position
        /// match.
        /// </summary>
        public void RefreshGrid()
        {
            if (DataSource == null) return;
            setDefaultColumnWidth();
            SetColumnColor();
            setHiddenColumn();
            setColumnWidth();
        }

        private void SetColumnColor()
        {
            try
            {
                // With ColumnColor set, column i is highlighted when ColumnColor[i] is true and
                // white otherwise. Without it, columns alternate: even indexes white, odd indexes
                // highlighted, so columns 0 to 3 become white, yellow, white, yellow.
                ColumnsCollection columns = ultraGrid1.DisplayLayout.Bands[0].Columns;
                if (ColumnColor != null)
                {
                    // If ColumnColor has fewer entries than band 0 has columns, the list indexer
                    // throws at the first missing entry. The catch only writes the message to the
                    // console, so the remaining columns keep their previous color.
                    for (int i = 0; i < columns.Count; i++)
                    {
                        if (ColumnColor[i])
                        {
                            columns[i].CellAppearance.BackColor = CellBackColor;
                        }
                        else
                        {
                            columns[i].CellAppearance.BackColor = Color.White;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < columns.Count; i++)
                    {
                        if (i % 2 == 0)
                        {
                            columns[i].CellAppearance.BackColor = Color.White;
                        }
                        else
                        {
                            columns[i].CellAppearance.BackColor = CellBackColor;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 对应数据集对象
        /// </summary>
        public object DataSource
        {
            get { return ultraGrid1.DataSource; }
            set {
                // Only null, a BindingSource or a DataSet is accepted; any other object, such as a
                // bare DataTable, throws before the grid is changed. RefreshGrid then reapplies
                // widths, colors and hidden columns to the new columns, and returns at once for
                // null.
                if (value == null || value is BindingSource || value is DataSet)
                    ultraGrid1.DataSource = value;
                else
                    throw new Exception("不支持的数据源！");
                RefreshGrid();
            }
        }

        /// <summary>
        /// 对应数据集中表名
        /// </summary>
        public string DataMember
        {
            get { return m_datamember; }
            set {
                  // The field is stored before the grid is updated, so if the grid rejects the
                  // member, the getter still returns the new name. The error is only shown in a
                  // message box.
                  try
                    {
                        m_datamember = value;
                        ultraGrid1.DataMember = value;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
            }
        }

        /// <summary>
        /// Text of label1, which InitializeComponent places in pnlInfo, so it is visible only while
        /// the info panel is shown.
        /// </summary>
        public string StateInfo
        {
            get
            {
                return label1.Text;
            }
            set
            {
                label1.Text = value;
            }
        }

        public bool ShowImageExample
        {
            set
            {
            }
        }

        /// <summary>
        /// Toggles Tag between "0" and "1", then uses the new Tag as the image index, so the image
        /// follows the state that IsLockQuery reads.
        /// </summary>
        private void btnLockQuery_Click(object sender, EventArgs e)
        {
            if (btnLockQuery.Tag.ToString().Equals("0"))
                btnLockQuery.Tag = "1";
            else
                btnLockQuery.Tag = "0";

            // Example: Tag "0" becomes "1", and ImageIndex becomes 1.
            btnLockQuery.ImageIndex = Convert.ToInt16(btnLockQuery.Tag.ToString());
        }

           public List<GridHeaderProperty> GridHeadersProp
           {
            get { return _GridHeadersProp; }
            // A non-null list is applied at once to band 0. Null only clears the stored list and
            // leaves the current layout in place.
            set {

                _GridHeadersProp = value;
                if (_GridHeadersProp != null)
                InitUltraGridColumnHead(0);
            }
        }
           
        /// <summary>
        /// Switches the band to group layout and resets every column to a 1x1 cell in row 0 in
        /// column order. It then overrides position, span, width, format, label position and
        /// summary for each listed column that exists in the band. Unlisted columns keep their
        /// reset slot.
        /// </summary>
        private void InitUltraGridColumnHead(int iBand)
        {
            ultraGrid1.DisplayLayout.Bands[iBand].RowLayoutStyle = RowLayoutStyle.GroupLayout;
            for (int i = 0; i < ultraGrid1.DisplayLayout.Bands[iBand].Columns.Count; i++)
            {
                UltraGridColumn col = ultraGrid1.DisplayLayout.Bands[iBand].Columns[i];
                // Example: the third column (i = 2) gets VisiblePosition 2, origin (2, 0) and span
                // 1x1.
                col.Header.VisiblePosition = i;
                col.RowLayoutColumnInfo.OriginX = i;
                col.RowLayoutColumnInfo.OriginY = 0;
                col.RowLayoutColumnInfo.SpanX = 1;
                col.RowLayoutColumnInfo.SpanY = 1;
            }
            try
            {
                foreach (GridHeaderProperty col in GridHeadersProp)
                {
                    if (ultraGrid1.DisplayLayout.Bands[iBand].Columns.Exists(col.ColumnName))
                    {
                        UltraGridColumn gridCol = ultraGrid1.DisplayLayout.Bands[iBand].Columns[col.ColumnName];
                        if (col.Format != null && !col.Format.Equals(string.Empty))
                            gridCol.Format = col.Format;
                        // A width of -1 keeps the grid's own width for that column.
                        if (col.Width != -1)
                            gridCol.RowLayoutColumnInfo.PreferredCellSize = new Size(col.Width, 0);
                        gridCol.RowLayoutColumnInfo.LabelPosition = col.LablePosition;
                        gridCol.RowLayoutColumnInfo.OriginX = col.OriginX;
                        gridCol.RowLayoutColumnInfo.OriginY = col.OriginY;
                        gridCol.RowLayoutColumnInfo.SpanX = col.SpanX;
                        gridCol.RowLayoutColumnInfo.SpanY = col.SpanY;
                        if (col.IsSummary)
                        {
                            Infragistics.Win.UltraWinGrid.SummarySettings summary = null;
                            // Summaries are keyed by column name, so applying the same headers
                            // again updates the existing summary instead of adding a second one.
                            if (ultraGrid1.DisplayLayout.Bands[iBand].Summaries.Exists(col.ColumnName))
                                summary = ultraGrid1.DisplayLayout.Bands[iBand].Summaries[col.ColumnName];
                            else
                                summary = ultraGrid1.DisplayLayout.Bands[iBand].Summaries.Add(col.ColumnName, (string)null);
                            summary.SourceColumn = ultraGrid1.DisplayLayout.Bands[iBand].Columns[col.ColumnName];
                            summary.SummaryType = col.SummaryType;
                            // An empty DisplayFormat keeps the summary's current format.
                            if (!col.DisplayFormat.Equals(string.Empty))
                                summary.DisplayFormat = col.DisplayFormat;
                            summary.SummaryPosition = col.SummaryPosition;
                        }
                    }

                }
                // Starts a new row and cancels it at once, so only the grid's pending data is
                // committed and no blank row reaches the data. Any error is only shown in a
                // message box.
                ultraGrid1.DisplayLayout.Bands[iBand].AddNew().CancelUpdate();
                ultraGrid1.Update();
                ultraGrid1.UpdateData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Handler for the chart's BackClick event; returns to the grid tab.
        /// </summary>
        private void CoreUltraGridChart1_BackClick()
        {
            ultraTabControl1.Tabs[0].Selected = true;
        }

        /// <summary>
        /// 查询按钮单击事件
        /// </summary>
        public event tsbQuery_ClickDelegate TsbQuery_Click;
        public delegate void tsbQuery_ClickDelegate(object sender, EventArgs e);
        /// <summary>
        /// Each of the four built-in buttons forwards its click unchanged to the matching public
        /// event, with the button as sender. With no subscriber, the click does nothing.
        /// </summary>
        protected virtual void tsbQuery_Click(object sender, System.EventArgs e)
        {
            if (TsbQuery_Click != null)
            {
                TsbQuery_Click(sender, e);
            }
        }


        /// <summary>
        /// 新增按钮单击事件
        /// </summary>
        public event tsbAdd_ClickDelegate TsbAdd_Click;
        public delegate void tsbAdd_ClickDelegate(object sender, EventArgs e);
        protected virtual void tsbAdd_Click(object sender, System.EventArgs e)
        {
            if (TsbAdd_Click != null)
            {
                TsbAdd_Click(sender, e);
            }
        }


        /// <summary>
        /// 删除按钮单击事件
        /// </summary>
        public event tsbDelete_ClickDelegate TsbDelete_Click;
        public delegate void tsbDelete_ClickDelegate(object sender, EventArgs e);
        protected virtual void tsbDelete_Click(object sender, System.EventArgs e)
        {
            if (TsbDelete_Click != null)
            {
                TsbDelete_Click(sender, e);
            }
        }

        /// <summary>
        /// 修改按钮单击事件
        /// </summary>
        public event tsbEdit_ClickDelegate TsbEdit_Click;
        public delegate void tsbEdit_ClickDelegate(object sender, EventArgs e);
        protected virtual void tsbEdit_Click(object sender, System.EventArgs e)
        {
            if (TsbEdit_Click != null)
            {
                TsbEdit_Click(sender, e);
            }
        }




        /// <summary>
        /// Lets cells of a band 0 column enter edit mode with their text selected on click,
        /// overriding the grid-wide CellSelect action set in InitializeComponent. Unknown names are
        /// ignored.
        /// </summary>
        public void SetColumnAllowEdit(string columnName)
        {
            try
            {
                if (ultraGrid1.DisplayLayout.Bands[0].Columns.Exists(columnName))
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[columnName].CellClickAction = CellClickAction.EditAndSelectText;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }






        /// <summary>
        /// Rebuilds the custom part of toolStrip1 from gtps. A null list leaves the strip
        /// unchanged.
        /// </summary>
        public void SetToolItems(List<GridToolItemProperty> gtps)
        {
            if (gtps == null) return;

                // Walks backwards so that removing an item does not shift the indexes still to be
                // visited. Every item whose Tag is not "default" is removed, so only the built-in
                // items remain.
                for (int i = toolStrip1.Items.Count - 1; i > -1 ; i--)
                {
                    ToolStripItem tsi = toolStrip1.Items[i];
                    if (tsi.Tag != null && tsi.Tag.ToString().Equals("default"))
                        continue;
                    else
                    toolStrip1.Items.Remove(tsi);
                }

                foreach (GridToolItemProperty t in gtps)
                {
                    try
                    {
                        //底层默认的处理
                        if (t.isDefault)
                        {
                            // A default entry only sets Enabled on the existing item of that name.
                            // If no top-level item has that name, the string indexer returns null,
                            // the resulting exception is shown in a message box, and the loop
                            // moves on to the next entry.
                            this.toolStrip1.Items[t.Name].Enabled = t.Enable;
                        }
                        else
                        {
                            // Custom buttons get no Tag, so the next SetToolItems call removes
                            // them again. Their clicks go through tsbCustom_Click, and right
                            // alignment places them with the built-in buttons.
                            ToolStripButton tsb = new ToolStripButton();
                            tsb.Alignment = ToolStripItemAlignment.Right;
                            tsb.Name = t.Name;
                            tsb.Text = t.Text;
                            tsb.Enabled = t.Enable;
                            tsb.Click += new EventHandler(tsbCustom_Click);
                            this.toolStrip1.Items.Add(tsb);
                        }
                    }
                    catch(Exception ex)
                    {
                        MessageBox.Show(ex.Message); 
                    }
                
                    
                }
        
        }

        /// <summary>
        /// Replaces the caller's list with a new one that describes each top-level item on
        /// toolStrip1 in strip order; isDefault is true only for items tagged "default". Entries
        /// under tsdSet are not listed.
        /// </summary>
        public void GetCurrToolItems(ref List<GridToolItemProperty> gtps)
        {
            gtps = new List<GridToolItemProperty>();
            GridToolItemProperty gt;
            foreach (ToolStripItem t in this.toolStrip1.Items)
            {
                 gt = new GridToolItemProperty();
                 gt.Name = t.Name;
                 gt.Text = t.Text;
                 gt.Enable = t.Enabled;
                 if (t.Tag != null && t.Tag.ToString() == "default")
                 {
                     gt.isDefault = true;
                 }
                 else
                 {
                     gt.isDefault = false;
                 }
                 
                 gtps.Add(gt);
                 
            }

        }
        /// <summary>
        /// The getter returns the stored field, not the grid's own setting, so it reflects only
        /// values assigned through this setter.
        /// </summary>
        public ViewStyle ViewStyle
        {
            get { return m_ViewStyle; }
            set { 
                m_ViewStyle = value;
                ultraGrid1.DisplayLayout.ViewStyle = value;
            }
        }

        /// <summary>
        /// 自定义按钮的处理
        /// </summary>
        public event tsbCustom_ClickDelegate ToolStripCustom_Click;
        public delegate void tsbCustom_ClickDelegate(object sender, CustomClickEventArgs key);
        /// <summary>
        /// Wraps the clicked button's Name in CustomClickEventArgs so subscribers can tell custom
        /// buttons apart. The cast of sender holds for the ToolStripButton instances that
        /// SetToolItems creates.
        /// </summary>
        protected virtual void tsbCustom_Click(object sender, System.EventArgs e)
        {
            if (ToolStripCustom_Click != null)
            {
                string name=((ToolStripButton)sender).Name;
                CustomClickEventArgs args = new CustomClickEventArgs(name);
                ToolStripCustom_Click(sender, args);
            }
        }


        /// <summary>
        /// For each top-level item and each settings menu entry, looks up an image by the item's
        /// Name. Items with no matching key keep their image, and a failure on one item skips only
        /// that item.
        /// </summary>
        private void SetToolImage()
        {

            foreach (ToolStripItem t in toolStrip1.Items)
            {
                try
                {
                    if(CoreBpm.Resource.GridImageList.ILCoreGridTool.Images.ContainsKey(t.Name))
                    t.Image = CoreBpm.Resource.GridImageList.ILCoreGridTool.Images[t.Name];
                }
                catch
                {
                    continue;
                }
            }

            foreach(ToolStripItem t in tsdSet.DropDownItems)
            {
                try
                {
                    if (CoreBpm.Resource.GridImageList.ILCoreGridTool.Images.ContainsKey(t.Name))
                        t.Image = CoreBpm.Resource.GridImageList.ILCoreGridTool.Images[t.Name];
                }
                catch
                {
                    continue;
                }

            }
        }

        /// <summary>
        /// 设置菜单事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsdSet_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Dispatches by the clicked entry's Name; an entry whose Name matches no case does
            // nothing.
            switch (e.ClickedItem.Name)
            {
                case "tsmFilter":
                    // Toggles filtering from the grid's current setting; the menu entry's check
                    // mark, flipped by CheckOnClick, is not consulted.
                    if (ultraGrid1.DisplayLayout.Override.AllowRowFiltering == Infragistics.Win.DefaultableBoolean.True)
                        ultraGrid1.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
                    else
                        ultraGrid1.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
                    break;


                case "tsmGroup":
                    // Showing the group-by box also switches bands to the OutlookGroupBy view
                    // style; hiding it returns them to vertical bands.
                    if (ultraGrid1.DisplayLayout.GroupByBox.Hidden)
                    {
                        ultraGrid1.DisplayLayout.GroupByBox.Hidden = false;
                        ultraGrid1.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
                    }
                    else
                    {
                        ultraGrid1.DisplayLayout.GroupByBox.Hidden = true;
                        ultraGrid1.DisplayLayout.ViewStyleBand = ViewStyleBand.Vertical;
                    }
                    break;
                case "tsmExport":
                    // Exports only after the user confirms a file name; the dialog filter offers
                    // .xls files.
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                        ultraGridExcelExporter1.Export(ultraGrid1, saveFileDialog1.FileName);
                    break;
                case "tsmPrint":
                    // The preview's document is ultraGridPrintDocument1, which InitializeComponent
                    // binds to ultraGrid1.
                    ultraPrintPreviewDialog1.ShowDialog();
                    break;
                case "tsmCard":
                    // Guarded by the band count so that a layout with no bands is ignored; flips
                    // band 0 between card view and rows.
                    if (ultraGrid1.DisplayLayout.Bands.Count > 0)
                        ultraGrid1.DisplayLayout.Bands[0].CardView = !ultraGrid1.DisplayLayout.Bands[0].CardView;       
                    break;
                case "tsmChart":
                    DlgSelChartData dc = new DlgSelChartData();
                    // The chart dialog takes a DataSet. A BindingSource is unwrapped to its
                    // DataSource, which becomes null if that is not a DataSet, and any other
                    // source throws.
                    if (ultraGrid1.DataSource is BindingSource)
                       dc.DataSource = (ultraGrid1.DataSource as BindingSource).DataSource as DataSet;
                    else if (ultraGrid1.DataSource is DataSet)
                       dc.DataSource = ultraGrid1.DataSource as DataSet;
                    else
                       throw new Exception("不支持的数据源！");
                    // Only an OK result passes the chosen chart data to the chart and switches to
                    // the second tab.
                    if (dc.ShowDialog() == DialogResult.OK)
                    {
                        CoreUltraGridChart1.DataSource = dc.ChartDataSource;
                        ultraTabControl1.Tabs[1].Selected = true;
                    }
                    dc.Dispose();
                    break;

                case "tsmTotal":
                    DlgSelTotalData df = new DlgSelTotalData();
                    if (ultraGrid1.DataSource is BindingSource)
                        df.DataSource = (ultraGrid1.DataSource as BindingSource).DataSource as DataSet;
                    else if (ultraGrid1.DataSource is DataSet)
                        df.DataSource = ultraGrid1.DataSource as DataSet;
                    else
                        throw new Exception("不支持的数据源！");
                    // The dialog starts from the summaries chosen last time.
                    df.GridTotalsProperty = m_GridTotalsProperty;
                    df.ShowDialog();
                    // When the dialog reports a change, all band 0 summaries are cleared,
                    // including any added through GridHeadersProp, and then rebuilt with one
                    // summary per entry from its type and named column.
                    if (df.IsChanged)
                    {
                        m_GridTotalsProperty = df.GridTotalsProperty;
                        ultraGrid1.DisplayLayout.Bands[0].Summaries.Clear();
                        foreach (GridTotalProperty p in df.GridTotalsProperty)
                        {
                            ultraGrid1.DisplayLayout.Bands[0].Summaries.Add(p.Type, ultraGrid1.DisplayLayout.Bands[0].Columns[p.ColumnName]);
                        }
                    }
                    df.Dispose();
                    break;
            }
        }

        /// <summary>
        /// Sets Enabled on the first top-level item whose Name equals name exactly, then stops. An
        /// unknown name changes nothing, and settings menu entries are not searched.
        /// </summary>
        public void SetToolItemEnable(string name, bool isEnable)
        {

            foreach (ToolStripItem t in this.toolStrip1.Items)
            {
                if (t.Name.Equals(name))
                {
                    t.Enabled = isEnable;
                    return;
                }
            }
        }

        /// <summary>
        /// Same lookup as SetToolItemEnable, but sets Visible instead.
        /// </summary>
        public void SetToolItemVisible(string name, bool isVisible)
        {

            foreach (ToolStripItem t in this.toolStrip1.Items)
            {
                if (t.Name.Equals(name))
                {
                    t.Visible = isVisible;
                    return;
                }
            }
        }



        /// <summary>
        /// Ctrl+C runs the grid's own copy action on the current selection.
        /// </summary>
        private void ultraGrid1_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.Control && e.KeyCode == Keys.C)
            {
                ultraGrid1.PerformAction(UltraGridAction.Copy);
            }
        }


        /// <summary>
        /// 表格图例设置
        /// </summary>
        [System.ComponentModel.Editor(typeof(CoreUltraGridEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Description("表格集合")]
        [System.ComponentModel.Browsable(true)]
        public List<Legend> GridLegend
        {
            get { return m_gridLegend; }
            set {

                // A non-empty list shows pnlInfo; an empty list does not hide it again. The
                // panel's client area is cleared, and one 65x23 label per entry is placed from the
                // right edge leftwards.
                m_gridLegend = value;
                if (m_gridLegend.Count > 0)
                {
                    IsShowInfoPanel = true;
                }
                int i = 0;
                pnlInfo.ClientArea.Controls.Clear();
                foreach (Legend l in m_gridLegend)
                {
                    Label legendLabel = new Label();
                    legendLabel.Size = new System.Drawing.Size(65, 23);
                    legendLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    legendLabel.BringToFront();
                    legendLabel.Text = l.ColumnText;
                    legendLabel.Margin = new System.Windows.Forms.Padding(5,0,0,0);
                    legendLabel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
                    pnlInfo.ClientArea.Controls.Add(legendLabel);
                    // Right anchoring keeps each label at its distance from the panel's right edge
                    // when the panel resizes.
                    legendLabel.Anchor = AnchorStyles.Right;
                    legendLabel.BackColor = l.ColumnColor;
                    // Labels step 70 pixels apart: entries 0, 1 and 2 sit at Width-70, Width-140
                    // and Width-210, each 1 pixel from the top.
                    legendLabel.Location = new System.Drawing.Point(pnlInfo.Width - (i + 1) * 70, 1);
                    i++;
                }
            }
        }



        [System.ComponentModel.Description("表格列宽设置")]
        [System.ComponentModel.Editor(typeof(CoreUltraGridColumnWidthEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Browsable(true)]
        public List<ColumnWidth> ColumnWidth
        {
            // When the list is null or empty it is filled from band 0's columns, with key, caption and
            // current width, and that snapshot is cached in the field.
            get {
                if (this._columnWidth == null || this._columnWidth.Count <= 0)
                {
                    this._columnWidth = new List<ColumnWidth>();
                    ColumnsCollection columns = ultraGrid1.DisplayLayout.Bands[0].Columns;

                    for (int i = 0; i < columns.Count; i++)
                    {
                        ColumnWidth column = new ColumnWidth(columns[i].Key, columns[i].Header.Caption);
                        column.Width = columns[i].Width;
                        _columnWidth.Add(column);
                    }
                }
                return _columnWidth;
            }
            set { 
                // A non-null list is applied at once by column name. Null is stored as null, after
                // which the next read rebuilds the list from the grid.
                _columnWidth = value;
                if (_columnWidth != null)
                {
                    this.setColumnWidth();
                }
              
            }
        }
        /// <summary>
        /// Applies each saved width to the band 0 column whose key equals ColumnName and skips
        /// unknown names.
        /// </summary>
        private void setColumnWidth()
        {
            if (_columnWidth == null) return;
            foreach (ColumnWidth column in _columnWidth)
            {
                if (ultraGrid1.DisplayLayout.Bands[0].Columns.Exists(column.ColumnName))
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[column.ColumnName].Width = column.Width;
                }
            }
        }

        private void setDefaultColumnWidth()
        {
            try
            {
                ColumnsCollection columns = ultraGrid1.DisplayLayout.Bands[0].Columns;
                // Widths that were set are matched here by position, not by name; with none set,
                // the defaults by data type apply.
                if (this._columnWidth != null && this._columnWidth.Count > 0)
                {
                    for (int i = 0; i < columns.Count; i++)
                    {
                        // Reads through the ColumnWidth property by position. If the saved list is
                        // shorter than the column count, the indexer throws and the catch only
                        // logs it, so later columns keep their current width.
                        columns[i].Width = this.ColumnWidth[i].Width;

                    }
                }
                else 
                {
                    // Defaults depend only on the column's data type; any other type, such as
                    // Int32, gets 100.
                    for (int i = 0; i < columns.Count; i++)
                    {
                        if (columns[i].DataType == typeof(System.String))
                        {
                            columns[i].Width = 120;
                        }
                        else if (columns[i].DataType == typeof(System.Boolean))
                        {
                            columns[i].Width = 60;
                        }
                        else if (columns[i].DataType == typeof(System.DateTime))
                        {
                            columns[i].Width = 150;
                        }
                        else if (columns[i].DataType == typeof(System.Decimal))
                        {
                            columns[i].Width = 90;
                        }
                        else
                        {
                            columns[i].Width = 100;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }
        /// <summary>
        /// Every layout pass, such as a resize, runs RefreshGrid once a data source is set. This
        /// reassigns widths, colors and hidden columns, so a width the user dragged in the grid is
        /// replaced by the saved or default one.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            this.RefreshGrid();
        }

        /// <summary>
        /// Container for the print preview, print document and Excel exporter created with it;
        /// Dispose disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Data.DataSet dataSet1;
        private Infragistics.Win.Printing.UltraPrintPreviewDialog ultraPrintPreviewDialog1;
        private Infragistics.Win.UltraWinGrid.UltraGridPrintDocument ultraGridPrintDocument1;
        private Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter ultraGridExcelExporter1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        /// <summary>
        /// Public, so callers can reach the grid directly. Widths, colors and hidden columns set
        /// that way are reassigned by the next RefreshGrid.
        /// </summary>
        public Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        private System.Data.DataTable dataTable1;
        private Infragistics.Win.Misc.UltraPanel pnlInfo;
        private System.Windows.Forms.Label label1;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private CoreUltraGridChart CoreUltraGridChart1;
        private Infragistics.Win.Misc.UltraLabel lblGridCaption;
        private System.Windows.Forms.Button btnLockQuery;
        private System.Windows.Forms.ToolStripDropDownButton tsdSet;
        private System.Windows.Forms.ToolStripMenuItem tsmFilter;
        private System.Windows.Forms.ToolStripMenuItem tsmGroup;
        private System.Windows.Forms.ToolStripMenuItem tsmExport;
        private System.Windows.Forms.ToolStripMenuItem tsmPrint;
        private System.Windows.Forms.ToolStripMenuItem tsmTotal;
        private System.Windows.Forms.ToolStripMenuItem tsmChart;
        private System.Windows.Forms.ToolStripMenuItem tsmCard;
        private System.Windows.Forms.ToolStripButton tsbDelete;
        private System.Windows.Forms.ToolStripButton tsbEdit;
        private System.Windows.Forms.ToolStripButton tsbAdd;
        private System.Windows.Forms.ToolStripButton tsbQuery;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private Infragistics.Win.UltraWinGrid.ViewStyle m_ViewStyle;

        /// <summary>
        /// Disposes the components created in the container; the base class handles the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid and the info panel sit on the first tab page and the chart on the second. The
        /// tool strip and all of its items are tagged "default", so SetToolItems keeps them. The
        /// grid starts bound to the empty table Table1 in dataSet1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.dataSet1 = new System.Data.DataSet();
            this.dataTable1 = new System.Data.DataTable();
            this.pnlInfo = new Infragistics.Win.Misc.UltraPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.CoreUltraGridChart1 = new CoreUltraGridChart();
            this.btnLockQuery = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsdSet = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmExport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmTotal = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmChart = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCard = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.tsbEdit = new System.Windows.Forms.ToolStripButton();
            this.tsbAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbQuery = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.lblGridCaption = new Infragistics.Win.Misc.UltraLabel();
            this.ultraPrintPreviewDialog1 = new Infragistics.Win.Printing.UltraPrintPreviewDialog(this.components);
            this.ultraGridPrintDocument1 = new Infragistics.Win.UltraWinGrid.UltraGridPrintDocument(this.components);
            this.ultraGridExcelExporter1 = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
            this.pnlInfo.ClientArea.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ultraGrid1);
            this.ultraTabPageControl1.Controls.Add(this.pnlInfo);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(318, 468);
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.DataMember = "Table1";
            this.ultraGrid1.DataSource = this.dataSet1;
            appearance1.BackColor = System.Drawing.Color.FromArgb(218, 232, 248);
            appearance1.BorderColor = System.Drawing.Color.SteelBlue;
            this.ultraGrid1.DisplayLayout.Appearance = appearance1;
            this.ultraGrid1.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.Color.FromArgb(218, 232, 248);
            this.ultraGrid1.DisplayLayout.GroupByBox.Appearance = appearance2;
            this.ultraGrid1.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGrid1.DisplayLayout.GroupByBox.Hidden = true;
            this.ultraGrid1.DisplayLayout.GroupByBox.Prompt = " ";
            appearance3.BackColor = System.Drawing.Color.FromArgb(218, 232, 248);
            appearance3.ForeColor = System.Drawing.Color.SteelBlue;
            this.ultraGrid1.DisplayLayout.GroupByBox.PromptAppearance = appearance3;
            this.ultraGrid1.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid1.DisplayLayout.MaxRowScrollRegions = 1;
            appearance4.BackColor = System.Drawing.SystemColors.Window;
            appearance4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGrid1.DisplayLayout.Override.ActiveCellAppearance = appearance4;
            appearance5.BackColor = System.Drawing.Color.FromArgb(218, 232, 248);
            this.ultraGrid1.DisplayLayout.Override.ActiveRowAppearance = appearance5;
            this.ultraGrid1.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinGroup;
            this.ultraGrid1.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.Synchronized;
            appearance6.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGrid1.DisplayLayout.Override.CardAreaAppearance = appearance6;
            appearance7.BorderColor = System.Drawing.Color.Silver;
            appearance7.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGrid1.DisplayLayout.Override.CellAppearance = appearance7;
            this.ultraGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this.ultraGrid1.DisplayLayout.Override.CellPadding = 0;
            appearance8.BackColor = System.Drawing.SystemColors.Control;
            appearance8.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance8.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance8.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGrid1.DisplayLayout.Override.GroupByRowAppearance = appearance8;
            appearance9.BackColor = System.Drawing.Color.FromArgb(218, 232, 248);
            this.ultraGrid1.DisplayLayout.Override.HeaderAppearance = appearance9;
            this.ultraGrid1.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGrid1.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            this.ultraGrid1.DisplayLayout.Override.MinRowHeight = 21;
            appearance10.BackColor = System.Drawing.SystemColors.Window;
            appearance10.BorderColor = System.Drawing.Color.Silver;
            this.ultraGrid1.DisplayLayout.Override.RowAppearance = appearance10;
            appearance11.BackColor = System.Drawing.Color.FromArgb(218, 232, 248);
            this.ultraGrid1.DisplayLayout.Override.RowSelectorAppearance = appearance11;
            this.ultraGrid1.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ColumnChooserButtonFixedSize;
            appearance12.BackColor = System.Drawing.Color.FromArgb(218, 232, 248);
            appearance12.ForeColor = System.Drawing.Color.Black;
            this.ultraGrid1.DisplayLayout.Override.SelectedRowAppearance = appearance12;
            this.ultraGrid1.DisplayLayout.Override.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance13.BackColor = System.Drawing.Color.Transparent;
            this.ultraGrid1.DisplayLayout.Override.SummaryValueAppearance = appearance13;
            appearance14.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGrid1.DisplayLayout.Override.TemplateAddRowAppearance = appearance14;
            this.ultraGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid1.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.Location = new System.Drawing.Point(0, 0);
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Size = new System.Drawing.Size(318, 438);
            this.ultraGrid1.TabIndex = 1;
            this.ultraGrid1.Text = "ultraGrid1";
            this.ultraGrid1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ultraGrid1_KeyDown);
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "NewDataSet";
            this.dataSet1.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTable1});
            // 
            // dataTable1
            // 
            this.dataTable1.TableName = "Table1";
            // 
            // pnlInfo
            // 
            appearance15.BackColor = System.Drawing.Color.FromArgb(218, 232, 248);
            appearance15.BorderColor = System.Drawing.Color.SteelBlue;
            this.pnlInfo.Appearance = appearance15;
            this.pnlInfo.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.pnlInfo.ClientArea.Controls.Add(this.label1);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInfo.Location = new System.Drawing.Point(0, 438);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(318, 30);
            this.pnlInfo.TabIndex = 3;
            this.pnlInfo.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.SteelBlue;
            this.label1.Location = new System.Drawing.Point(4, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 12);
            this.label1.TabIndex = 0;
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.CoreUltraGridChart1);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(318, 468);
            // 
            // CoreUltraGridChart1
            // 
            this.CoreUltraGridChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CoreUltraGridChart1.Location = new System.Drawing.Point(0, 0);
            this.CoreUltraGridChart1.Name = "CoreUltraGridChart1";
            this.CoreUltraGridChart1.Size = new System.Drawing.Size(318, 468);
            this.CoreUltraGridChart1.TabIndex = 0;
            this.CoreUltraGridChart1.BackClick += new CoreUltraGridChart.BackClickDelegate(this.CoreUltraGridChart1_BackClick);
            // 
            // btnLockQuery
            // 
            this.btnLockQuery.FlatAppearance.BorderSize = 0;
            this.btnLockQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLockQuery.ImageIndex = 0;
            this.btnLockQuery.Location = new System.Drawing.Point(151, 4);
            this.btnLockQuery.Name = "btnLockQuery";
            this.btnLockQuery.Size = new System.Drawing.Size(25, 22);
            this.btnLockQuery.TabIndex = 72;
            this.btnLockQuery.Tag = "0";
            this.btnLockQuery.UseVisualStyleBackColor = true;
            this.btnLockQuery.Click += new System.EventHandler(this.btnLockQuery_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(218, 232, 248);
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsdSet,
            this.tsbDelete,
            this.tsbEdit,
            this.tsbAdd,
            this.tsbQuery,
            this.toolStripSeparator1});
            this.toolStrip1.Location = new System.Drawing.Point(199, 4);
            this.toolStrip1.Margin = new System.Windows.Forms.Padding(3);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(123, 25);
            this.toolStrip1.TabIndex = 74;
            this.toolStrip1.Tag = "default";
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsdSet
            // 
            this.tsdSet.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsdSet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsdSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFilter,
            this.tsmGroup,
            this.tsmExport,
            this.tsmPrint,
            this.tsmTotal,
            this.tsmChart,
            this.tsmCard});
            this.tsdSet.Name = "tsdSet";
            this.tsdSet.Size = new System.Drawing.Size(13, 22);
            this.tsdSet.Tag = "default";
            this.tsdSet.Text = "设置";
            this.tsdSet.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsdSet_DropDownItemClicked);
            // 
            // tsmFilter
            // 
            this.tsmFilter.CheckOnClick = true;
            this.tsmFilter.Name = "tsmFilter";
            this.tsmFilter.Size = new System.Drawing.Size(124, 22);
            this.tsmFilter.Tag = "default";
            this.tsmFilter.Text = "过滤";
            // 
            // tsmGroup
            // 
            this.tsmGroup.CheckOnClick = true;
            this.tsmGroup.Name = "tsmGroup";
            this.tsmGroup.Size = new System.Drawing.Size(124, 22);
            this.tsmGroup.Tag = "default";
            this.tsmGroup.Text = "分组";
            // 
            // tsmExport
            // 
            this.tsmExport.Name = "tsmExport";
            this.tsmExport.Size = new System.Drawing.Size(124, 22);
            this.tsmExport.Tag = "default";
            this.tsmExport.Text = "导出";
            // 
            // tsmPrint
            // 
            this.tsmPrint.Name = "tsmPrint";
            this.tsmPrint.Size = new System.Drawing.Size(124, 22);
            this.tsmPrint.Tag = "default";
            this.tsmPrint.Text = "打印";
            // 
            // tsmTotal
            // 
            this.tsmTotal.Name = "tsmTotal";
            this.tsmTotal.Size = new System.Drawing.Size(124, 22);
            this.tsmTotal.Tag = "default";
            this.tsmTotal.Text = "统计";
            // 
            // tsmChart
            // 
            this.tsmChart.Name = "tsmChart";
            this.tsmChart.Size = new System.Drawing.Size(124, 22);
            this.tsmChart.Tag = "default";
            this.tsmChart.Text = "图表";
            // 
            // tsmCard
            // 
            this.tsmCard.CheckOnClick = true;
            this.tsmCard.Name = "tsmCard";
            this.tsmCard.Size = new System.Drawing.Size(124, 22);
            this.tsmCard.Tag = "default";
            this.tsmCard.Text = "卡片显示";
            // 
            // tsbDelete
            // 
            this.tsbDelete.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(23, 22);
            this.tsbDelete.Tag = "default";
            this.tsbDelete.Text = "删除";
            this.tsbDelete.Click += new System.EventHandler(this.tsbDelete_Click);
            // 
            // tsbEdit
            // 
            this.tsbEdit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbEdit.Name = "tsbEdit";
            this.tsbEdit.Size = new System.Drawing.Size(23, 22);
            this.tsbEdit.Tag = "default";
            this.tsbEdit.Text = "修改";
            this.tsbEdit.Click += new System.EventHandler(this.tsbEdit_Click);
            // 
            // tsbAdd
            // 
            this.tsbAdd.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Size = new System.Drawing.Size(23, 22);
            this.tsbAdd.Tag = "default";
            this.tsbAdd.Text = "新增";
            this.tsbAdd.Click += new System.EventHandler(this.tsbAdd_Click);
            // 
            // tsbQuery
            // 
            this.tsbQuery.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbQuery.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbQuery.Name = "tsbQuery";
            this.tsbQuery.Size = new System.Drawing.Size(23, 22);
            this.tsbQuery.Tag = "default";
            this.tsbQuery.Text = "查询";
            this.tsbQuery.Click += new System.EventHandler(this.tsbQuery_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator1.Tag = "default";
            // 
            // lblGridCaption
            // 
            appearance16.BackColor = System.Drawing.Color.Transparent;
            this.lblGridCaption.Appearance = appearance16;
            this.lblGridCaption.BackColorInternal = System.Drawing.Color.Transparent;
            this.lblGridCaption.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblGridCaption.ForeColor = System.Drawing.Color.Black;
            this.lblGridCaption.Location = new System.Drawing.Point(3, 0);
            this.lblGridCaption.Name = "lblGridCaption";
            this.lblGridCaption.Size = new System.Drawing.Size(142, 25);
            this.lblGridCaption.Appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblGridCaption.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
            this.lblGridCaption.TabIndex = 6;
            // 
            // ultraPrintPreviewDialog1
            // 
            this.ultraPrintPreviewDialog1.Document = this.ultraGridPrintDocument1;
            this.ultraPrintPreviewDialog1.Name = "ultraPrintPreviewDialog1";
            // 
            // ultraGridPrintDocument1
            // 
            this.ultraGridPrintDocument1.Grid = this.ultraGrid1;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "Excel Files (*.xls)|*.xls|All Files (*.*)|*.*";
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Location = new System.Drawing.Point(2, 32);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(318, 468);
            this.ultraTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.ultraTabControl1.TabIndex = 4;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "tab1";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "tab2";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(318, 468);
            // 
            // CoreUltraGrid
            // 
            this.BackColor = System.Drawing.Color.FromArgb(218, 232, 248);
            this.Controls.Add(this.btnLockQuery);
            this.Controls.Add(this.lblGridCaption);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.ultraTabControl1);
            this.Name = "CoreUltraGrid";
            this.Size = new System.Drawing.Size(323, 503);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
            this.pnlInfo.ClientArea.ResumeLayout(false);
            this.pnlInfo.ClientArea.PerformLayout();
            this.pnlInfo.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
