/*
 * Holds the ViewDataColumn list and moves data between controls and a DataObjectCollection.
 * Initialization builds one column per DataTable row. LoadControlData and FillControlData bind
 * each column to a control by ControlName the first time, caching it in __Control, and then leave
 * the data work to the column. GetNewDataObject builds one data object per column.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CoreBpm.Utility.Control;
using CoreBpm.Utility.Data;

namespace CoreBpm.Utility.View
{
    public class ViewDataColumnCollection
    {
        public List<ViewDataColumn> __VdcCollection = new List<ViewDataColumn>();

        /// <summary>
        /// ViewDataColumnCollection 的建構函式。
        /// </summary>
        public ViewDataColumnCollection()
        {
        }

        /// <summary>
        /// Linear search with case-sensitive string equality. It returns the first match, or null
        /// if there is none or the list is null.
        /// </summary>
        public ViewDataColumn GetViewData(string columnName)
        {
            if (__VdcCollection == null)
                return null;
            foreach (ViewDataColumn vdc in __VdcCollection)
            {
                if (vdc.ColumnName == columnName)
                    return vdc;
            }
            return null;
        }

        public void Initialization(DataTable dt)
        {
            // Replaces the list, dropping columns added earlier along with their cached controls.
            __VdcCollection = new List<ViewDataColumn>();

            ViewDataColumn vdb;
            // One column per row, in row order; an empty table gives an empty list.
            foreach (DataRow dr in dt.Rows)
            {
                vdb = new ViewDataColumn();
                vdb.Initialization(dr);
                __VdcCollection.Add(vdb);
            }
        }

        /// <summary>
        /// Differs from FillControlData only in the per-column method it calls; both share the same
        /// lazy binding.
        /// </summary>
        public void LoadControlData(DataObjectCollection dbo, ControlCollection f)
        {
            foreach (ViewDataColumn vdc in __VdcCollection)
            {
                // The lookup runs only while nothing is cached, so a column that is already bound
                // ignores a different collection passed later.
                if (vdc.__Control == null)
                {
                    vdc.__Control = f.Find(vdc.ControlName);
                }

                vdc.LoadControlData(dbo);
            }
        }

        public void FillControlData(DataObjectCollection dbo, ControlCollection f)
        {
            foreach (ViewDataColumn vdc in __VdcCollection)
            {
                if (vdc.__Control == null)
                {
                    vdc.__Control = f.Find(vdc.ControlName);
                }

                vdc.FillControlData(dbo);
            }
        }

        /// <summary>
        /// Entries follow list order, which matches the row order from Initialization.
        /// </summary>
        public DataObjectCollection GetNewDataObject()
        {
            DataObjectCollection dbo = new DataObjectCollection();
            foreach (ViewDataColumn vdc in __VdcCollection)
            {
                dbo.Add(vdc.GetNewDataObject());
            }
            return dbo;
        }

        /// <summary>
        /// Recreates the list if the public field was set to null. Duplicate names are allowed, and
        /// GetViewData returns the first one.
        /// </summary>
        public void Add(ViewDataColumn vc)
        {
            if (__VdcCollection == null)
                __VdcCollection = new List<ViewDataColumn>();
            __VdcCollection.Add(vc);
        }
    }
}
