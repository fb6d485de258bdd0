using CoreBpmUtility.SqlFilter;

namespace CoreBpmUtility.ExtendControl
{
    /// <summary>
    /// 输入控件的统一接口：编辑面板、查询面板按它取值、绑定数据和生成查询条件
    /// </summary>
    public interface IControl
    {
        /// <summary>
        /// 对应的字段名
        /// </summary>
        string FieldName { get; set; }

        /// <summary>
        /// 生成查询条件时的比较运算符
        /// </summary>
        SqlOperators Operator { get; set; }

        /// <summary>
        /// 输入值的字符串形式
        /// </summary>
        string Value { get; set; }

        /// <summary>
        /// 显示文本
        /// </summary>
        string Text { get; set; }
    }
}
