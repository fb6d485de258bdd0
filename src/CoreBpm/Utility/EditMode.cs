using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace CoreBpm.Utility
{
    /// <summary>
    /// 编辑窗体类型
    /// </summary>
    [Serializable]
    public enum EditMode
    {
        /// <summary>
        /// 弹窗
        /// </summary>
        [Description("弹窗模式")]
        PopMode,
        /// <summary>
        /// 编辑区
        /// </summary>
        [Description("编辑区模式")]
        EidtAreaMode,
        /// <summary>
        /// grid上编辑
        /// </summary>
        [Description("Grid上编辑模式")]
        InGridMode
    }

    /// <summary>
    /// 控件类型
    /// </summary>
    [Serializable]
    public enum FieldControlType
    {
        /// <summary>
        /// 时间控件
        /// </summary>
        [Description("时间控件")]
        DateTime,
        /// <summary>
        /// 下拉列表控件
        /// </summary>
        [Description("下拉列表")]
        DropDownList,
        /// <summary>
        /// 文本框控件
        /// </summary>
        [Description("文本框")]
        TextBox,
        /// <summary>
        /// 数字控件
        /// </summary>
        [Description("数字控件")]
        NumericUpDown,
        /// <summary>
        /// 多多选择控件
        /// </summary>
        [Description("多选择控件")]
        CheckBoxList,

        /// <summary>
        /// 时分秒控件
        /// </summary>
        [Description("时分秒控件")]
        CTimePicker
    }

    /// <summary>
    /// 设计状态   0.待设计 1.待生成 2.已生成 
    /// </summary>
    [Serializable]
    public enum DesignStatu
    {
        /// <summary>
        /// 待设计
        /// </summary>
        [Description("待设计")]
        TobeDesigned = 0,
        /// <summary>
        /// 待生成
        /// </summary>
        [Description("待生成")]
        BeGenerated = 1,
        /// <summary>
        /// 已生成
        /// </summary>
        [Description("已生成")]
        HasGenerated = 2,
    } 

    /// <summary>
    ///sql参数类型
    ///</summary>
    [Serializable]
    public enum SqlParmType
    {
        /// <summary>
        /// 其他类型
        /// </summary>
        [Description("OTHER_TYPE")]
        OTHER_TYPE,
        /// <summary>
        /// 文本类型
        /// </summary>
        [Description("STRING_TYPE")]
        STRING_TYPE,
        /// <summary>
        /// 整型
        /// </summary>
        [Description("INTEGER_TYPE")]
        INTEGER_TYPE,
        /// <summary>
        /// 浮点型
        /// </summary>
        [Description("FLOAT_TYPE")]
        FLOAT_TYPE,
        /// <summary>
        /// 双精度型
        /// </summary>
        [Description("DOUBLE_TYPE")]
        DOUBLE_TYPE,
        /// <summary>
        /// 日期类型
        /// </summary>
        [Description("DATE_TYPE")]
        DATE_TYPE,
        /// <summary>
        /// 时间类型
        /// </summary>
        [Description("TIME_TYPE")]
        TIME_TYPE,
        /// <summary>
        /// 数据库时间戳类型
        /// </summary>
        [Description("TIMESTAMP_TYPE")]
        TIMESTAMP_TYPE,
        /// <summary>
        /// 大二进制类型
        /// </summary>
        [Description("BLOB_TYPE")]
        BLOB_TYPE,
        /// <summary>
        /// 大文本类型
        /// </summary>
        [Description("CLOB_TYPE")]
        CLOB_TYPE,
        /// <summary>
        /// 逻辑类型
        /// </summary>
        [Description("BOOLEAN_TYPE")]
        BOOLEAN_TYPE,
        /// <summary>
        /// 数组类型，用来存放BLOB，CLOB值
        /// </summary>
        [Description("BYTES_TYPE")]
        BYTES_TYPE

    }

    /// <summary>
    /// 数据源类型
    /// </summary>
    [Serializable]
    public enum DataSourceType
    {
        /// <summary>
        /// 自定义数据源
        /// </summary>
        [Description("自定义数据源")]
        CustomDataSource,
        /// <summary>
        /// SQl数据源
        /// </summary>
        [Description("SQl数据源")]
        SQlQuery
    }

    /// <summary>
    /// 模板类型
    /// </summary>
    [Serializable]
    public enum TemplateType
    {
        /// <summary>
        /// 单表编辑
        /// </summary>
        [Description("单表编辑")]
        OneTableEdit=1, //一张表编辑
        /// <summary>
        /// 二表编辑(上下)
        /// </summary>
        [Description("二表编辑(上下)")]
        TwoTableEditForUD=3, //两张表上下编辑
        /// <summary>
        /// 二表编辑(左右)
        /// </summary>
        [Description("二表编辑(左右)")]
        TwoTableEditForLR = 5,   //两张表左右编辑
        /// <summary>
        /// 三表编辑(上中下)
        /// </summary>
        [Description("三表编辑(上中下)")]
        ThreeTableEditForUMD = 6, //三张表上中下编辑
        /// <summary>
        /// 三表编辑(上1下2)
        /// </summary>
        [Description("三表编辑(上1下2)")]
        ThreeTableEditForU1D2 = 7, //三张表1上2下编辑
        /// <summary>
        /// 三表编辑(左1右2)
        /// </summary>
        [Description("三表编辑(左1右2)")]
        ThreeTableEditForL1R2 = 8, //三张表1左2右编辑
        /// <summary>
        /// Tab页控件(3表)
        /// </summary>
        [Description("Tab页控件(3表)")]
        TabPagesForAuto = 9,     //三张表tabpage页
        /// <summary>
        /// 两Tab页控件(3表)
        /// </summary>
        [Description("两Tab页控件(3表)")]
        TabPagesForTwo = 10,     //两张表tabpage页编辑
    }
}
