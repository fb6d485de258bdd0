using System;
using System.ComponentModel;

namespace CoreBpm.Utility.Control
{
    /// <summary>
    /// 数据库操作  0.新增1.删除2.修改3.查询4.其他
    /// </summary>
    [Serializable]
    public enum DBOperateType
    {
        /// <summary>
        /// 新增对象
        /// </summary> 
        [Description("新增")]
        Insert,
        /// <summary>
        /// 删除对象
        /// </summary> 
        [Description("删除")]
        Delete,
        /// <summary>
        /// 更新对象
        /// </summary>
        [Description("修改")]
        Update,
        /// <summary>
        /// 查询
        /// </summary>
        [Description("查询")]
        Query,
        /// <summary>
        /// 其他
        /// </summary>
        [Description("其他")]
        CommEvent
    }

    /// <summary>
    /// Handler for custom validation events, in the usual (sender, e) form of Windows Forms events.
    /// </summary>
    public delegate void CustomValidationEventHandler(object sender, CustomValidationEventArgs e);

    #region 属性设置相关定义
    /// <summary>
    /// Control的属性类型
    /// </summary>
    public enum EnumControlProperty
    {
        /// <summary>
        /// Control的Text属性
        /// </summary>
        Text,
        /// <summary>
        /// Control的Value属性
        /// </summary>
        Value,
        /// <summary>
        /// Control的Name属性
        /// </summary>
        Name,
        /// <summary>
        /// Control的Caption属性
        /// </summary>
        Caption
    }

    /// <summary>
    /// 规则类型
    /// </summary>
    [Serializable]
    public enum RuleType
    {
        /// <summary>
        /// 大于最小值，小于最大值
        /// </summary>
        MaxMin,
        /// <summary>
        /// 最大长度
        /// </summary>
        MaxLength,
        /// <summary>
        /// 非数空
        /// </summary>
        Empty,
        /// <summary>
        /// 正则表达式
        /// </summary>
        Regex,
        /// <summary>
        /// 自定义
        /// </summary>
        Custom
    }
    #endregion

    #region  控件接口定义
    /// <summary>
    /// 控件类型 (1)WindowsControl(自定义)   (2)InfragisticsControl(自定义)
    /// (3)ContainControl(容器)  (4)DataControl(数据)  (5)CoreUserControl(用户)
    /// </summary>
    public enum CoreControlType
    {
        /// <summary>
        /// WindowsControl(自定义) 
        /// </summary>
        WindowsControl,
        /// <summary>
        /// InfragisticsControl(自定义)
        /// </summary>
        InfragisticsControl,
        /// <summary>
        /// ContainControl(容器)
        /// </summary>
        ContainControl,
        /// <summary>
        /// DataControl(数据)
        /// </summary>
        DataControl,
        /// <summary>
        /// CoreUserControl(用户)
        /// </summary>
        CoreUserControl  
    }
    #endregion

}
