/*
 * Describes one screen view loaded from a data row and moves data between DataObjectCollection
 * records and the form's controls. Field-level loading and filling are delegated to the
 * ViewDataColumnCollection in vcs. For grid views, the code finds an UltraGrid by GridName and
 * fills, inserts, updates, deletes or reads its rows. Initialization must run before the grid
 * methods, since it sets the Type, GridName and ControlCollection they check. ControlCollection
 * looks up a control by name on the form first and then on its top panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using Infragistics.Win.UltraWinGrid;
using System.Windows.Forms;
using System.Data;
using CoreBpm.Utility.Data;
using DataObject = CoreBpm.Utility.Data.DataObject;

namespace CoreBpm.Utility.View
{
    /// <summary>
    /// 界面视图类
    /// </summary>
    public class ViewData
    {
        public string ID = "";
        public string Name = "";
        public string Text = "";
        /// <summary>
        /// Holds SHOWTYPE; "0" marks a grid view, the only kind the grid methods accept.
        /// </summary>
        public string Type = "0";
        public string GridName = "";
        public ControlCollection ctls = null;
        public ViewDataColumnCollection vcs = new ViewDataColumnCollection();

        /// <summary>
        /// Reads the ID, NAME, TEXT and SHOWTYPE columns; C_NAME is read only for grid views, so
        /// other views keep GridName as "".
        /// </summary>
        public void Initialization(DataRow dr, ControlCollection f)
        {
            ID = dr["ID"].ToString();
            Name = dr["NAME"].ToString();
            Text = dr["TEXT"].ToString();
            Type = dr["SHOWTYPE"].ToString();
            ctls = f;
            if (Type.Equals("0"))
            {
                GridName = dr["C_NAME"].ToString();
            }
        }

        public DataObjectCollection GetNewDataObject()
        {
            return vcs.GetNewDataObject();
        }

        /// <summary>
        /// 取新的数据行
        /// </summary>
        /// <returns></returns>
        public List<DataObjectCollection> GetNewDataObjects()
        {
           
            List<DataObjectCollection> dbs=new List<DataObjectCollection>();
            // Always returns a list holding exactly one new record.
            dbs.Add(vcs.GetNewDataObject());
            return dbs;
        }


        /// <summary>
        /// Uses the ctls stored by Initialization, whereas FillControlData takes the control
        /// collection as an argument.
        /// </summary>
        public DataObjectCollection LoadControlData()
        {
            if (vcs == null)
                throw new Exception("数据对象为空！");

            DataObjectCollection dbo = new DataObjectCollection();
            vcs.LoadControlData(dbo, ctls);
            return dbo;
        }

        /// <summary>
        /// 将数据集中的数据填充到控件中
        /// </summary>
        /// <param name="dbo"></param>
        public void FillControlData(DataObjectCollection dbo, ControlCollection f)
        {
            if (vcs == null||dbo==null)
                throw new Exception("数据对象为空！");

            vcs.FillControlData(dbo,f);

          
        }

        public void ClearControlData()
        { }

        public delegate DataSet dlgGetUltraGridDataSet(UltraGrid ug);

        /// <summary>
        /// Replaces all rows of the grid's bound DataSet with the given records. Each failed check
        /// shows a message and returns. Any exception is shown too, using its inner exception's
        /// message when there is one.
        /// </summary>
        public void FillToGrid(List<DataObjectCollection> dbs)
        {
            try
            {
                if (dbs == null) return;
                if (!Type.Equals("0"))
                {
                    MessageBox.Show("对应错误，非数据表！");
                    return;
                }
                if (ctls == null)
                {
                    MessageBox.Show("未找到对应界面！");
                    return;
                }
                System.Windows.Forms.Control cctl = ctls.Find(GridName);
                if (cctl == null)
                {
                    MessageBox.Show("未找到表控件！");
                    return;
                }
                UltraGrid ug = cctl as UltraGrid;
                
                dlgGetUltraGridDataSet dlg = new dlgGetUltraGridDataSet(this.GetUltraGridDataSet);

                // Reading DataSource through Invoke runs the read on the grid's thread, so this
                // method can be called from another thread.
                DataSet ds = ug.Invoke(dlg, ug) as DataSet;

                // The rows are replaced on the grid's thread too, since the grid is bound to them.
                ug.Invoke((MethodInvoker)delegate
                {
                    // Clear empties every table in the DataSet, not only the one filled next.
                    ds.Clear();

                    FillDataToDataTable(ds, dbs);
                });

            }
            catch(Exception ex)
            {
                if (ex.InnerException != null)
                {
                    MessageBox.Show(ex.InnerException.Message);
                }
                else
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private DataSet GetUltraGridDataSet(UltraGrid ug)
        {
            return ug.DataSource as DataSet;
        }

        private void FillDataToDataTable(DataSet ds, List<DataObjectCollection> dbs)
        {

            FillDataToDataTable(ds, "", dbs);

        }

        /// <summary>
        /// An empty tableName picks the first table. For each record, a new row is built by looking
        /// up each column's value by column name in the record. An error in any row shows a message
        /// and stops the loop, but the rows already added stay.
        /// </summary>
        private void FillDataToDataTable(DataSet ds,string tableName, List<DataObjectCollection> dbs)
        {

            DataTable dt=null;
            if (tableName == "")
                dt = ds.Tables[0];
            else
                dt = ds.Tables[tableName];
            try
            {
                foreach (DataObjectCollection db in dbs)
                {

                    DataRow dr = dt.NewRow();

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (dc.DataType == typeof(DateTime))
                        {
                            // DateTime columns expect the record's Value to be a Hashtable with
                            // the date under "value": a DATE column with Value {"value": d} gets
                            // d.
                            dr[dc.ColumnName] = (db.GetDataObject(dc.ColumnName).Value as Hashtable)["value"];
                        }
                        else
                        {
                            dr[dc.ColumnName] = db.GetDataObject(dc.ColumnName).Value;
                        }
                    }

                    dt.Rows.Add(dr);
                }
            }
            catch (Exception e) {
                MessageBox.Show(e.Message);
            }
            // Marks the newly added rows as unchanged, so the DataSet does not report them as
            // pending inserts.
            dt.AcceptChanges();
        }

        public void InsertToGrid(DataObjectCollection dbs)
        {
            if (!Type.Equals("0"))
            {
                MessageBox.Show("对应错误，非数据表！");
                return;
            }
            if (ctls == null)
            {
                MessageBox.Show("未找到对应界面！");
                return;
            }

            System.Windows.Forms.Control cctl = ctls.Find(GridName);

            if (cctl == null)
            {
                MessageBox.Show("未找到表控件！");
                return;
            }
            UltraGrid ug = cctl as UltraGrid;

            // AddNew appends a new row to the first band, which is the row filled below.
            UltraGridRow ur = ug.DisplayLayout.Bands[0].AddNew();

            foreach (UltraGridColumn uc in ug.DisplayLayout.Bands[0].Columns)
            {
                try
                {
                    // Any failure for a single cell is swallowed, so that cell keeps its default
                    // and the rest are still copied.
                    ur.Cells[uc.Key].Value = dbs.GetDataObject(uc.Key).Value;
                }
                catch { }
            }
            // Commits the new row to the grid's data source.
            ur.Update();
        }

        public void DeleteToGrid(DataObjectCollection dbo)
        {      
        }

        public void DeleteGridActiveRow()
        {
            if (!Type.Equals("0"))
            {
                MessageBox.Show("对应错误，非数据表！");
                return ;
            }
            if (ctls == null)
            {
                MessageBox.Show("未找到对应界面！");
                return ;
            }
            System.Windows.Forms.Control cctl = ctls.Find(GridName);
            if (cctl == null)
            {
                MessageBox.Show("未找到表控件！");
                return ;
            }
            UltraGridRow row = (cctl as UltraGrid).ActiveRow;
            if (row == null)
                return;
            // false deletes the row without showing a confirmation prompt; UpdateData then commits
            // the deletion to the data source.
            row.Delete(false);
            (cctl as UltraGrid).UpdateData();
        }

        public void UpdateToGrid(DataObjectCollection dbs)
        {

            if (!Type.Equals("0"))
            {
                MessageBox.Show("对应错误，非数据表！");
                return ;
            }
            if (ctls == null)
            {
                MessageBox.Show("未找到对应界面！");
                return ;
            }
            System.Windows.Forms.Control cctl = ctls.Find(GridName);
            if (cctl == null)
            {
                MessageBox.Show("未找到表控件！");
                
                return ;
            }
            UltraGridRow row = (cctl as UltraGrid).ActiveRow;
            if (row == null)
                return ;

            // Overwrites the active row's cells from the record, matching by column key; cells
            // whose copy fails keep their old value.
            foreach (UltraGridColumn uc in row.Band.Columns)
            {
                try
                {
                    row.Cells[uc.Key].Value = dbs.GetDataObject(uc.Key).Value;
                }
                catch { }
            }
            (cctl as UltraGrid).UpdateData();
        }

        /// <summary>
        /// 获取VIEW中表格中激活行的数据
        /// </summary>
        /// <returns></returns>
        public DataObjectCollection GetGridActiveRowData()
        {
            if (!Type.Equals("0"))
            {
                MessageBox.Show("对应错误，非数据表！");
                return null;
            }
            if (ctls == null)
            {
                MessageBox.Show("未找到对应界面！");
                return null;
            }
            System.Windows.Forms.Control cctl = ctls.Find(GridName);
            if (cctl == null)
            {
                MessageBox.Show("未找到表控件！");
                return null;
            }
            (cctl as UltraGrid).UpdateData();
            UltraGridRow row = (cctl as UltraGrid).ActiveRow;
            if (row == null)
                return null;
            // Every column of the active row's band becomes one DataObject, named by the column
            // key.
            DataObjectCollection dbo = new DataObjectCollection();
            foreach (UltraGridColumn uc in row.Band.Columns)
            {
                DataObject db = new DataObject();
                db.Name = uc.Key;
                db.Value = row.Cells[uc.Key].Value;
                dbo.Add(db);
            }
            return dbo;
            
        }

        /// <summary>
        /// Clears the whole bound DataSet, then fills the master table and the detail table, each
        /// found by the name passed in.
        /// </summary>
        public void SetMasterDetailToGrid(List<DataObjectCollection> dbsMaster, string strMaster, List<DataObjectCollection> dbsDetail, string strDetail)
        {

            if (!Type.Equals("0"))
            {
                MessageBox.Show("对应错误，非数据表！");
                return ;
            }
            if (ctls == null)
            {
                MessageBox.Show("未找到对应界面！");
                return ;
            }
            System.Windows.Forms.Control cctl = ctls.Find(GridName);
            if (cctl == null)
            {
                MessageBox.Show("未找到表控件！");
                return ;
            }
            UltraGrid ug = cctl as UltraGrid;
            DataSet ds = ug.DataSource as DataSet;
            ds.Clear();
            FillDataToDataTable(ds, strMaster, dbsMaster);
            FillDataToDataTable(ds, strDetail, dbsDetail);
        }
    }

    #region 控制对象集合

    /// <summary>
    /// 查找表单的对应控件，主要用来确认控件是否在表单或在顶部panel上
    /// </summary>
    public class ControlCollection
    {
        public ControlCollection()
        {
        }

        private Form formBase = null;

        public Form FormBase
        {
            get { return formBase; }
            set { formBase = value; }
        }
        private Panel panelTop = null;

        public Panel PanelTop
        {
            get { return panelTop; }
            set { panelTop = value; }
        }

        public System.Windows.Forms.Control Find(string key)
        {
            // Searches nested children by default.
            return Find(key, true);
        }

        /// <summary>
        /// The form is searched before the top panel, and the first match wins. Returns null if
        /// neither has the key or both are unset.
        /// </summary>
        public System.Windows.Forms.Control Find(string key, bool searchAllChildren)
        {
            System.Windows.Forms.Control[] cs = null;
            if (formBase != null)
            {
                cs = formBase.Controls.Find(key, searchAllChildren);
                if (cs.Length > 0)
                {
                    return cs[0];
                }
            }
            if (panelTop != null)
            {
                cs = panelTop.Controls.Find(key, searchAllChildren);
                if (cs.Length > 0)
                {
                    return cs[0];
                }
            }
            return null;
        }
    }
    #endregion
}
