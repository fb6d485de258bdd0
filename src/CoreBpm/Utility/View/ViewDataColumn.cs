/*
 * Links one column of a metadata row to one form control and copies values between that control
 * and a DataObjectCollection. Initialization reads the column and control names, and the control
 * is assigned to __Control from outside. LoadControlData and FillControlData then move a value out
 * of and into the control by column name. Controls implementing IControl go through Value, others
 * through Text.
 */
using System;
using System.Data;
using CoreBpm.Utility.Data;
using CoreBpmUtility.ExtendControl;

namespace CoreBpm.Utility.View
{
    /// <summary>
    /// 视图中的一列：列名和显示它的控件
    /// </summary>
    public class ViewDataColumn
    {
        private string _columnName;
        private string _controlName;

        /// <summary>
        /// 对应的控件，由 ViewDataColumnCollection 按 ControlName 查找后缓存
        /// </summary>
        public System.Windows.Forms.Control __Control { get; set; }

        public string ColumnName
        {
            get { return _columnName; }
        }

        public string ControlName
        {
            get { return _controlName; }
        }

        /// <summary>
        /// 元数据行中 NAME 为列名，C_NAME 为控件名
        /// </summary>
        public void Initialization(DataRow dr)
        {
            // A DBNull field gives an empty name, since DBNull converts to an empty string.
            _columnName = dr["NAME"].ToString();
            _controlName = dr["C_NAME"].ToString();
        }

        /// <summary>
        /// 把控件的值读进集合：IControl 取 Value，其他控件取 Text
        /// </summary>
        public void LoadControlData(DataObjectCollection dbo)
        {
            DataObject dataObject = GetNewDataObject();
            IControl input = __Control as IControl;
            if (__Control != null)
                dataObject.Value = input != null ? input.Value : __Control.Text;
            // Added even without a control, with a null Value, so each call contributes exactly
            // one entry.
            dbo.Add(dataObject);
        }

        /// <summary>
        /// 把集合中同名字段的值写进控件；没有该字段或控件时不变
        /// </summary>
        public void FillControlData(DataObjectCollection dbo)
        {
            DataObject dataObject = dbo.GetDataObject(ColumnName);
            if (dataObject == null || __Control == null) return;
            IControl input = __Control as IControl;
            if (input != null)
                input.Value = Convert.ToString(dataObject.Value);
            else
                __Control.Text = Convert.ToString(dataObject.Value);
        }

        public DataObject GetNewDataObject()
        {
            DataObject dataObject = new DataObject();
            dataObject.Name = ColumnName;
            return dataObject;
        }
    }
}
