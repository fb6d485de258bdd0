/*
 * Builds the body of a parameterized WHERE clause from field conditions. Each FilterExpression
 * renders its text and appends its values to a shared dictionary. ANDFilter renders a whole list
 * in one pass when it is constructed. Parameter names come from the dictionary's current count, so
 * all expressions for one statement must share one dictionary, and the text must be used with
 * those parameters.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace CoreBpmUtility.SqlFilter
{
    /// <summary>
    /// 比较运算符，依次写成 =、&gt;=、&lt;=
    /// </summary>
    public enum SqlOperators
    {
        /// <summary>
        /// These values index Filter.Tokens, so the order of this enum and the order of that array
        /// must stay aligned.
        /// </summary>
        Equal,
        GreaterThanOrEqual,
        LessThanOrEqual
    }

    /// <summary>
    /// 一个字段的查询条件。条件的值只作为参数给出，不写进SQL文本。
    /// </summary>
    public abstract class FilterExpression
    {
        protected FilterExpression(string fieldName)
        {
            FieldName = fieldName;
        }

        public string FieldName { get; private set; }

        /// <summary>
        /// 生成条件文本，并把值按顺序登记为参数 @p0、@p1……
        /// </summary>
        internal abstract string Render(IDictionary<string, string> parameters);

        protected static string AddParameter(IDictionary<string, string> parameters, string value)
        {
            // The name is the count before adding. If a key were added any other way, the
            // numbering would shift and Add could throw on a repeated name.
            string name = "@p" + parameters.Count;
            parameters.Add(name, value);
            return name;
        }
    }

    /// <summary>
    /// 字段与一个值的比较，如 NAME = @p0
    /// </summary>
    public class Filter : FilterExpression
    {
        private static readonly string[] Tokens = { "=", ">=", "<=" };
        private readonly SqlOperators _operator;
        private readonly string _value;

        public Filter(string fieldName, SqlOperators op, string value)
            : base(fieldName)
        {
            _operator = op;
            _value = value;
        }

        internal override string Render(IDictionary<string, string> parameters)
        {
            // Example: Filter("AMOUNT", GreaterThanOrEqual, "100") with two parameters already
            // present renders "AMOUNT >= @p2" and registers @p2 as "100".
            return FieldName + " " + Tokens[(int)_operator] + " " + AddParameter(parameters, _value);
        }
    }

    /// <summary>
    /// 字段取若干值之一，如 TYPE IN (@p1, @p2)
    /// </summary>
    public class INFilter : FilterExpression
    {
        private readonly StringCollection _values;

        public INFilter(string fieldName, StringCollection values)
            : base(fieldName)
        {
            _values = values;
        }

        internal override string Render(IDictionary<string, string> parameters)
        {
            List<string> names = new List<string>();
            foreach (string value in _values)
                names.Add(AddParameter(parameters, value));
            return FieldName + " IN (" + string.Join(", ", names) + ")";
        }
    }

    /// <summary>
    /// 有序的条件列表
    /// </summary>
    public class FilterExpressionList : List<FilterExpression>
    {
    }

    /// <summary>
    /// 用 AND 连接列表中的全部条件。参数按条件在列表中的顺序编号，同一字段的两个条件不会重名。
    /// </summary>
    public class ANDFilter
    {
        private readonly string _filterString;
        private readonly Dictionary<string, string> _parameters = new Dictionary<string, string>();

        public ANDFilter(FilterExpressionList filters)
        {
            // ConvertAll renders in list order, and that order fixes the numbering. For example,
            // [NAME = "a", TYPE IN ("x","y")] gives "NAME = @p0 AND TYPE IN (@p1, @p2)".
            _filterString = string.Join(" AND ", filters.ConvertAll(f => f.Render(_parameters)));
        }

        /// <summary>
        /// 条件文本，不含 WHERE；没有条件时为空串
        /// </summary>
        public string FilterString
        {
            get { return _filterString; }
        }

        /// <summary>
        /// 参数名（如 @p0）到值的对照
        /// </summary>
        public IDictionary<string, string> Parameters
        {
            get { return _parameters; }
        }
    }
}
