namespace CoreBpmUtility.ExtendControl
{
    /// <summary>
    /// 字段类型，决定生成的输入控件
    /// </summary>
    public enum FieldType
    {
        /// <summary>
        /// 文本框，有 Items 时为列表
        /// </summary>
        String,
        /// <summary>
        /// 数字控件
        /// </summary>
        Numeric,
        /// <summary>
        /// 日期控件
        /// </summary>
        DateTime,
        /// <summary>
        /// 是/否下拉列表
        /// </summary>
        Boolean
    }

    /// <summary>
    /// 有 Items 的文本字段使用的列表控件
    /// </summary>
    public enum ListControlType
    {
        DropDownList,
        CheckBoxList
    }

    /// <summary>
    /// 编辑控件的模式
    /// </summary>
    public enum ControlType
    {
        Edit
    }

    public delegate void CancelHandler();

    public delegate void SaveDataHandler();

    public delegate void AddNewHandler();

    public delegate void DeleteHandler();

    public delegate void SearchHandle(object sender, SearchEventArgs e);

    /// <summary>
    /// 填充字段列表项的回调
    /// </summary>
    public delegate void AddItemHandler(FieldInfo fieldInfo);
}
