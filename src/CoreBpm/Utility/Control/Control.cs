/*
 * Holds designer-editable settings for data controls. Verification wraps a list of VerifyRule
 * objects and is edited through VerificationEditor. DataBaseParameter stores several control
 * names, picked through ControlsEditor, plus a SQL id dictionary, an operation type, an event name
 * and a tool key. Its nested PropertyConverter lets a property grid expand the object, but shows
 * only a fixed subset of its properties, in a fixed order. toolKey is added to that subset only
 * when EventInfo equals "ToolClick".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace CoreBpm.Utility.Control
{
    /// <summary>
    /// 数据保存检查规则集
    /// </summary>
    [Serializable]
    [Editor(typeof(VerificationEditor), typeof(UITypeEditor))]
    public class Verification
    {
        /// <summary>
        /// Starts as an empty list, so a new Verification never returns null from verifyRules; the
        /// setter stores whatever it is given, null included.
        /// </summary>
        private List<VerifyRule> _verifyRules = new List<VerifyRule>();

        [Browsable(true),Description("VerifyRule集合")]
        public List<VerifyRule> verifyRules
        {
            get
            {
                return _verifyRules;
            }
            set
            {
                _verifyRules = value;
            }
        }
    }

    /// <summary>
    /// 自定义数据操作按钮参数
    /// </summary>
    [TypeConverter(typeof(DataBaseParameter.PropertyConverter))]
    [Serializable]
    public class DataBaseParameter
    {
        /// <summary>
        /// 自定义数据操作按钮参数类
        /// </summary>
        public DataBaseParameter()
        { }

        /// <summary>
        /// 数据控件
        /// </summary>
        [Editor(typeof(ControlsEditor), typeof(UITypeEditor))]
        public string DataControlName
        {
            get { return this.strDataControlName; }
            set { this.strDataControlName = value; }
        }
        /// <summary>
        /// 填充控件
        /// </summary>
        [Editor(typeof(ControlsEditor), typeof(UITypeEditor))]
        public string FillControlName
        {
            get { return this.strFillControlName; }
            set { this.strFillControlName = value; }
        }
        /// <summary>
        /// 刷新控件
        /// </summary>
        [Editor(typeof(ControlsEditor), typeof(UITypeEditor))]
        public string RefreshControlName
        {
            get { return this.strRefreshControlName; }
            set { this.strRefreshControlName = value; }
        }
        /// <summary>
        /// 查询控件
        /// </summary>
        [Editor(typeof(ControlsEditor), typeof(UITypeEditor))]
        public string QuickSearchControlName
        {
            get { return this.strQuickSearchControlName; }
            set { this.strQuickSearchControlName = value; }
        }
        /// <summary>
        /// SqlID集合，键值格式为"子类型+名称"
        /// </summary>
        public Dictionary<string, string> SqlIDList
        {
            get { return this.m_SqlIDList; }
            set { this.m_SqlIDList = value; }
        }
        /// <summary>
        /// 操作类型
        /// </summary>
        public DBOperateType OperateType
        {
            get { return this.operateType; }
            set { this.operateType = value; }
        }
        /// <summary>
        /// 触发事件
        /// </summary>
        [Editor(typeof(EventsEditors), typeof(UITypeEditor))]
        public string EventInfo
        {
            get { return this.strEventInfo; }
            set { this.strEventInfo = value; }
        }

        /// <summary>
        /// Defaults to an empty string; PropertyConverter exposes it only when EventInfo is exactly
        /// "ToolClick".
        /// </summary>
        public string toolKey
        {
            get
            {
                return _toolKey;
            }
            set
            {
                _toolKey = value;
            }
        }

        private string strDataControlName;
        private string strFillControlName;
        private string strRefreshControlName;
        private string strQuickSearchControlName;
        private DBOperateType operateType;
        private string strEventInfo;
        /// <summary>
        /// Starts as an empty dictionary rather than null; the SqlIDList setter can still replace
        /// it with null.
        /// </summary>
        private Dictionary<string, string> m_SqlIDList = new Dictionary<string, string>();
        private string _toolKey = string.Empty;
        /// <summary>
        /// ParentControls and ControlEvents are public fields, not properties, so TypeDescriptor
        /// never reports them and they never appear in the expanded grid view.
        /// </summary>
        public List<string> ParentControls = new List<string>();
        public List<string> ControlEvents = new List<string>();

        #region 属性自定义

        /// <summary>
        /// 属性自定义类
        /// </summary>
        private class PropertyConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// 定义要返回的属性
            /// </summary>
            /// <param name="context"></param>
            /// <param name="value"></param>
            /// <param name="attributes"></param>
            /// <returns></returns>
            public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
            {
                // Passing true for noCustomTypeDesc reads the properties declared on the runtime
                // type, ignoring any custom type descriptor.
                PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, true);
                List<PropertyDescriptor> ls = new List<PropertyDescriptor>();
                // The descriptors are looked up by name, so renaming one of these properties makes
                // its lookup return null, and that null goes into the list.
                ls.Add(pdc["DataControlName"]);
                ls.Add(pdc["FillControlName"]);
                ls.Add(pdc["RefreshControlName"]);
                ls.Add(pdc["QuickSearchControlName"]);
                ls.Add(pdc["SqlIDList"]);
                ls.Add(pdc["OperateType"]);
                ls.Add(pdc["EventInfo"]);
                // The comparison is exact and case-sensitive: with EventInfo "ToolClick" the grid
                // gets 8 descriptors, and with any other value, including null, it gets 7.
                if ((value as DataBaseParameter).EventInfo == "ToolClick")
                {
                    ls.Add(pdc["toolKey"]);
                }

                // The returned collection keeps the order of the Add calls above.
                return new PropertyDescriptorCollection(ls.ToArray());
            }
        }
        #endregion
    }

}
