/*
 * Holds the settings that describe how one field is shown and edited: its name, the view it
 * belongs to, its type, layout values, list items, limits and data source. The object is
 * serializable and does no work of its own. The constructor sets the defaults, and every property
 * then reads or writes its backing field directly, with no checks on the values.
 */
using System;
using System.Windows.Forms;
using CoreBpm.Utility.Control;
using CoreBpm.Utility;

namespace CoreBpmUtility.ExtendControl
{
    [Serializable]
	public class FieldInfo
	{
        /// <summary>
        /// Defaults are set before the arguments are copied. Because of that order, the FieldType
        /// passed in replaces the String default, so that default never survives construction.
        /// MaxLength, MinValue and MaxValue stay 0, and the other strings stay null.
        /// </summary>
        public FieldInfo(string fieldName, string viewName, FieldType fieldType)
        {
            this.ItemsType = ListControlType.DropDownList;
            this.FieldType = FieldType.String;
            this.Width = 0;
            this.Enabled = true;
            this.ColumnSpan = 0;
            this.IsMultiLine = false;

            this.FieldName = fieldName;
            this.ViewName = viewName;
			this.FieldType=fieldType;
		}
		/// <summary>
		/// This is the only field with an initializer, so DefaultValue reads as an empty string
		/// rather than null until it is set.
		/// </summary>
		private string _DefaultValue=string.Empty;
		/// <summary>
		/// 字段名称
		/// </summary>
		private string fieldName;
		/// <summary>
		/// 类型 
		/// </summary>
		private FieldType fieldType;
		/// <summary>
		/// 数据长度
		/// </summary>
        private int maxLength;
		/// <summary>
		/// 是否启用
		/// </summary>
		private bool enabled;
		/// <summary>
		/// 视图
		/// </summary>
		private string viewName;
		/// <summary>
		/// 宽度
		/// </summary>
		private int width;
		/// <summary>
		/// 格式化
		/// </summary>
		private string customFormat;
		/// <summary>
		/// 合并单元格
		/// </summary>
		private int columnSpan;
		/// <summary>
		/// 是否多行
		/// </summary>
		private bool isMultiLine;
		/// <summary>
		/// 对应下拉列表内容
		/// </summary>
		private CListItem[] items;
		/// <summary>
		/// 控件类型
		/// </summary>
		private ListControlType itemsType;
		/// <summary>
		/// 目标名称
		/// </summary>
		private string targetFieldName;
		/// <summary>
		/// 提示
		/// </summary>
		private string toolTip;

		public int ColumnSpan
		{
			get{return columnSpan;}
			set{columnSpan = value;}
		}
		public string CustomFormat
		{
			get{return customFormat;}
			set{customFormat = value;}
		}
		public string DefaultValue
		{
			get{return this._DefaultValue;}
			set{this._DefaultValue = value;}
		}
		public bool Enabled
		{
			get{return enabled;}
			set{enabled = value;}
		}
		public string FieldName
		{
			get{return fieldName;}
			set{fieldName = value;}
		}
		public FieldType FieldType
		{
			get{return fieldType;}
			set{fieldType = value;}
		}
		public bool IsMultiLine
		{
			get{return isMultiLine;}
			set{isMultiLine = value;}
		}
		/// <summary>
		/// The getter hands back the stored array itself, so any change a caller makes to its
		/// elements also shows up here.
		/// </summary>
		public CListItem[] Items
		{
			get{return items;}
			set{items = value;}
		}
		public ListControlType ItemsType
		{
			get{return itemsType;}
			set{itemsType = value;}
		}
		public int MaxLength
		{
			get{return maxLength;}
			set{maxLength = value;}
		}
		/// <summary>
		/// Both bounds start at 0 and are never compared, so nothing here keeps MinValue at or
		/// below MaxValue.
		/// </summary>
		private int maxValue;
		private int minValue;
        private AddItemHandler onFillItem;

		public int MaxValue
		{
			get{return maxValue;}
			set{maxValue = value;}
		}
		public int MinValue
		{
			get{return minValue;}
			set{minValue = value;}
		}
		public AddItemHandler OnFillItem
		{
			get{return onFillItem;}
			set{onFillItem = value;}
		}
		public string TargetFieldName
		{
			get{return targetFieldName;}
			set{targetFieldName = value;}
		}
		public string ToolTip
		{
			get{return toolTip;}
			set{toolTip = value;}
		}
		public string ViewName
		{
			get{return viewName;}
			set{viewName = value;}
        }
        public int Width
        {
            get { return width; }
            set { width = value; }
        }
        private string dataSourceID;
        public string DataSourceID
        {
            get { return dataSourceID; }
            set { dataSourceID = value; }
        }
        /// <summary>
        /// The constructor leaves this unset, so it starts as CustomDataSource, the enum's first
        /// member with the value 0.
        /// </summary>
        private DataSourceType dataSourceType;
        public DataSourceType DataSourceType
        {
            get { return dataSourceType; }
            set { dataSourceType = value; }
        }
    }
}
