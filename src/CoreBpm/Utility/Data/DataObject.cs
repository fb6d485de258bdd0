/*
 * A name and value pair, and a list of such pairs for one row, looked up by name. GetDataObject
 * returns the first entry whose name matches exactly, case included. Add accepts duplicates, so
 * later entries with the same name are never found.
 */
using System.Collections.Generic;

namespace CoreBpm.Utility.Data
{
    /// <summary>
    /// 一个字段的名称和值
    /// </summary>
    public class DataObject
    {
        public string Name { get; set; }

        public object Value { get; set; }
    }

    /// <summary>
    /// 一行数据：按名称查找的字段集合
    /// </summary>
    public class DataObjectCollection
    {
        private List<DataObject> _dataObjects = new List<DataObject>();

        public void Add(DataObject dataObject)
        {
            _dataObjects.Add(dataObject);
        }

        /// <summary>
        /// 没有这个名称时返回 null
        /// </summary>
        public DataObject GetDataObject(string name)
        {
            return _dataObjects.Find(d => d.Name == name);
        }
    }
}
