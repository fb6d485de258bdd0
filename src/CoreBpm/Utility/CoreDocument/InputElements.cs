/*
 * Three holders of input control names, for the query, insert and update panels. Each starts with
 * an empty list in creation order. The list reference cannot be replaced, but its contents can be
 * changed through the property.
 */
using System.Collections.Generic;

namespace CoreBpm.Utility.CoreDocument
{
    /// <summary>
    /// 查询面板生成的输入控件名称，按生成顺序
    /// </summary>
    public class QueryElement
    {
        private List<string> _inputNames = new List<string>();

        public List<string> InputNames
        {
            get { return _inputNames; }
        }
    }

    /// <summary>
    /// 新增面板生成的输入控件名称，按生成顺序
    /// </summary>
    public class InsertElement
    {
        private List<string> _inputsName = new List<string>();

        public List<string> InputsName
        {
            get { return _inputsName; }
        }
    }

    /// <summary>
    /// 修改面板生成的输入控件名称，按生成顺序
    /// </summary>
    public class UpdateElement
    {
        private List<string> _inputsName = new List<string>();

        public List<string> InputsName
        {
            get { return _inputsName; }
        }
    }
}
