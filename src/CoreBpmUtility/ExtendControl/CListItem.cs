/*
 * Text and value pair for list controls; ToString returns Text so lists display it. Tag starts as
 * the value but is a separate property, so changing Value later leaves Tag as it was.
 */
using System;

namespace CoreBpmUtility.ExtendControl
{
    /// <summary>
    /// 列表项：显示文本和值。Tag 是附带的数据，默认为值。
    /// </summary>
    [Serializable]
    public class CListItem
    {
        public CListItem(string text, string value)
        {
            Text = text;
            Value = value;
            Tag = value;
        }

        public string Text { get; set; }

        public string Value { get; set; }

        public object Tag { get; set; }

        /// <summary>
        /// 列表控件显示 Text
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}
