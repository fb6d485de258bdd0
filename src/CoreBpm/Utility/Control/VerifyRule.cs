/*
 * A validation rule edited through a property grid: it carries a message, a rule type, the limits
 * each type uses, and an event for custom checks. The nested converter makes the rule expandable
 * in the grid and lists only the fields that matter for the current ruleType. The
 * RefreshProperties attribute on ruleType makes the grid ask the converter again whenever the type
 * changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace CoreBpm.Utility.Control
{
    [Serializable()]
    [TypeConverter(typeof(VerifyRule.PropertyConverter))]
    public class VerifyRule
    {
        public VerifyRule() { }
        private bool _IsValid=true;
        /// <summary>
        /// 消息
        /// </summary>
        public string errorMessage { get; set; }
        /// <summary>
        /// 验证类型
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        public RuleType ruleType { get; set; }
        /// <summary>
        /// 是否有效
        /// </summary>
        [Browsable(false)]
        [DefaultValue(true)]
        public bool IsValid { get { return _IsValid; } set { _IsValid = value; } }
        /// <summary>
        /// 自定义验证事件
        /// </summary>
        public event CustomValidationEventHandler CustomValidationMethod;
        /// <summary>
        /// Raises the event with e.Sender as the sender rather than this rule, so handlers see the
        /// object being validated. With no subscribers, nothing happens.
        /// </summary>
        protected internal virtual void OnCustomValidationMethod(CustomValidationEventArgs e)
        {
            if (CustomValidationMethod != null)
                CustomValidationMethod(e.Sender, e);
        }
        /// <summary>
        /// 最大值
        /// </summary>
        public int Max { get; set; }
        /// <summary>
        /// 最小值
        /// </summary>
        public int Min { get; set; }
        /// <summary>
        /// 正则表达式
        /// </summary>
        [Description("正则表达式限制")]
        public string Regex { get; set; }
        /// <summary>
        /// 最大长度
        /// </summary>
        [Description("最大输入长度限制")]
        public int Maxlength { get; set; }

        /// <summary>
        /// 动态类set属性
        /// </summary>
        private class PropertyConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// 重写方式
            /// </summary>
            public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
            {
                // Takes every public property of the rule and then picks entries by name, so
                // IsValid and the event are never listed.
                PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, true);
                List<PropertyDescriptor> sc = new List<PropertyDescriptor>();
                sc.Add(pdc["errorMessage"]);
                // The message and the type are always shown first, in this order, whatever the
                // rule type is.
                sc.Add(pdc["ruleType"]);  
                // Example: with ruleType MaxMin the grid shows errorMessage, ruleType, Max and
                // Min. Any type not matched by these branches shows only the first two.
                if ((value as VerifyRule).ruleType == RuleType.MaxMin)
                {
                    sc.Add(pdc["Max"]);
                    sc.Add(pdc["Min"]);
                }
                else if ((value as VerifyRule).ruleType == RuleType.MaxLength)
                {
                    sc.Add(pdc["Maxlength"]);
                }
                else if ((value as VerifyRule).ruleType == RuleType.Regex)
                {
                    sc.Add(pdc["Regex"]);
                }
                // A new collection is built from the picked descriptors, so the grid shows exactly
                // these entries in the order they were added.
                return new PropertyDescriptorCollection(sc.ToArray());
            }
        }
    }
}
