/*
 * Builds a search panel at run time from the SearchFields descriptions. Each field becomes a label
 * plus a panel holding a checkbox and an input control, laid out in a TableLayoutPanel and
 * followed by a strip of optional search, add and delete buttons. Controls come from
 * CreateControl, which goes through the designer host when one is set and through Activator
 * otherwise. InitPanel records every checkbox/input pair in a CheckControl. OutSqlBuilder later
 * walks those pairs, turns each input whose checkbox is unchecked into a filter and ANDs them, and
 * Core_OnSearch hands the result to OnSearch subscribers. Load and ReLoadUI recreate the
 * CheckControl before InitPanel and bind it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CoreBpm.Utility.CtlFactory.ExtendControl;

namespace CoreBpmUtility.ExtendControl.SearchControl
{
    /// <summary>
    /// 查询/查找控件
    /// </summary>
    public partial class SearchControl : UserControl
    {
        #region 常量定义
        /// <summary>
        /// 控件名称前缀
        /// </summary>
        private const string SEARCH_CONTROL_NAME_PREFIX = "SCL_";

        /// <summary>
        /// 控件名称前缀
        /// </summary>
        private const string SEARCH_CHECKBOX_CONTROL_NAME_PREFIX = "SCL_CBX_";        
        #endregion

        #region 私有变量

        /// <summary>
        /// Host that controls are created through; while it is null, which is the case during
        /// construction, CreateControl falls back to Activator.
        /// </summary>
        private IDesignerHost _Host;

        /// <summary>
        /// 复选控件类
        /// </summary>
        CheckControl _CheckControl = null;

        #region 按钮样式定义
        /// <summary>
        /// 增加按钮文本
        /// </summary>
        private string _AddNewButtonText = "增加";
        /// <summary>
        /// 删除按钮文本
        /// </summary>
        private string _DeleteButtonText = "删除";
        /// <summary>
        /// 删除按钮确认文本
        /// </summary>
        private string _DeleteConfirmText = "此删除将不能恢复。请按确定继续，按取消撤消删除！";
        /// <summary>
        /// 查询按钮文本
        /// </summary>
        private string _SearchButtonText = "查询";
        /// <summary>
        /// 所有按钮的尺寸
        /// </summary>
        private Size _ButtonSize = new Size();
        /// <summary>
        /// Copied to mainPanel.CellBorderStyle each time InitPanel lays out the fields.
        /// </summary>
        private TableLayoutPanelCellBorderStyle _PanelBorderStyle = TableLayoutPanelCellBorderStyle.None;
        /// <summary>
        /// 查询标签的布局方式
        /// </summary>
        private AnchorStyles _LabelAnchor = AnchorStyles.Left;
        /// <summary>
        /// 每行控件数量
        /// </summary>
        private int _RowControls = 4;
        #endregion

        #region 事件

        /// <summary>
        /// Backing delegates for the public OnAddNew, OnDelete and OnSearch events; each stays null
        /// until a handler is attached, which the Core_On methods check before invoking.
        /// </summary>
        private AddNewHandler OnAddNewEvent;
        private DeleteHandler OnDeleteEvent;
        private SearchHandle OnSearchEvent;

        #endregion

        #endregion
        /// <summary>
        /// Starts from an empty control collection and builds mainPanel through InitDesignerHost;
        /// no fields appear until InitPanel runs through Load or ReLoadUI.
        /// </summary>
        public SearchControl()
        {
            Controls.Clear();
            InitDesignerHost();
        }

        /// <summary>
        /// 获取或设置当前示例的设计主机。
        /// </summary>
        public IDesignerHost DesignerHost
        {
            get { return _Host; }
            set {
                // Setting the host rebuilds the panel and all field controls so that they are
                // created again through the new host.
                _Host = value;
                // Walks backwards because disposing a child removes it from this collection, which
                // would shift the indices of a forward loop.
                for (int i = Controls.Count - 1; i >= 0; i--) Controls[i].Dispose();
                Controls.Clear();
                InitDesignerHost();
                ReLoadUI();
            }
        }

        /// <summary>
        /// 初始化设计器主机上的组件
        /// </summary>
        private void InitDesignerHost()
        {
            // Goes through CreateControl so that, when a host is set, the panel becomes a designer
            // component.
            mainPanel = CreateControl(typeof(TableLayoutPanel), $"{SEARCH_CONTROL_NAME_PREFIX}mainPanel") as TableLayoutPanel;
            mainPanel.AutoScroll = true;
            mainPanel.Dock = DockStyle.Fill;
            mainPanel.Location = new Point(0, 0);
            mainPanel.Name = $"{SEARCH_CONTROL_NAME_PREFIX}mainPanel";
            // Starts as a single row; InitPanel replaces the row and column styles and counts
            // according to SearchFields.
            mainPanel.RowCount = 1;
            mainPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            mainPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            mainPanel.Size = new Size(449, 33);
            mainPanel.TabIndex = 0;

            Controls.Add(mainPanel);
        }

        /// <summary>
        ///创建UI
        /// </summary>
        /// <param name="controlType">控件类型</param>
        /// <param name="CtlName">控件名称</param>
        private Control CreateControl(Type controlType,string CtlName)
        {
            // Stays null when a host is present but the type is not a Control or is a Form, so
            // callers that cast with as get null in that case.
            Control ctl = null;
            if (DesignerHost != null)
            {
                // With no name, the single-argument CreateComponent is used and the naming is left
                // to the host.
                if (string.IsNullOrEmpty(CtlName))
                {
                    if (typeof(Control).IsAssignableFrom(controlType) && !typeof(Form).IsAssignableFrom(controlType))
                    {
                        ctl = DesignerHost.CreateComponent(controlType) as Control;
                    }
                }
                else
                {
                    if (typeof(Control).IsAssignableFrom(controlType) && !typeof(Form).IsAssignableFrom(controlType))
                    {
                        ctl = DesignerHost.CreateComponent(controlType,CtlName) as Control;
                    }
                }
            }
            else
            {
                // Without a host the type needs a public parameterless constructor; the name is
                // copied as given, so an empty string stays empty.
                ctl = Activator.CreateInstance(controlType) as Control;
                ctl.Name = CtlName;
            }
            return ctl;
        }

        #region 增加
        /// <summary>
        /// 增加按钮文本
        /// </summary>
        [Category("显示")]
        [Description("增加按钮文本")]
        public string AddNewButtonText
        {
            get { return _AddNewButtonText; }
            set { _AddNewButtonText = value; }
        }
        /// <summary>
        /// 是否显示增加按钮
        /// </summary>
        [DefaultValue(false)]
        [Category("显示")]
        [Description("是否显示增加按钮")]
        public bool ShowAddNew { get; set; }
        /// <summary>
        /// 添加按钮点击事件
        /// </summary>
        [Description("添加按钮点击事件")]
        public event AddNewHandler OnAddNew
        {
            add { OnAddNewEvent += value; }
            remove { OnAddNewEvent -= value; }
        }
        /// <summary>
        /// 处理增加按钮的点击事件
        /// </summary>
        protected virtual void Core_OnAddNew()
        {
            // Reached from ButtonClick when the button named btnAddNew is clicked; subscribers get
            // no arguments.
            if (OnAddNewEvent != null) OnAddNewEvent();
        }

        #endregion


        #region 删除

        /// <summary>
        /// 删除按钮文本
        /// </summary>
        [Category("显示")]
        [Description("删除按钮文本")]
        public string DeleteButtonText
        {
            get { return _DeleteButtonText; }
            set { _DeleteButtonText = value; }
        }
        /// <summary>
        /// 是否显示删除按钮
        /// </summary>
        [Description("是否显示删除按钮")]
        [DefaultValue(false)]
        [Category("显示")]
        public bool ShowDelete { get; set; }
        /// <summary>
        /// 删除前的确认提示
        /// </summary>
        [Description("删除前的确认提示")]
        [Category("显示")]
        public string DeleteConfirmText
        {
            get { return _DeleteConfirmText; }
            set { _DeleteConfirmText = value; }
        }
        /// <summary>
        /// 删除按钮点击事件
        /// </summary>
        [Description("删除按钮点击事件")]
        public event DeleteHandler OnDelete
        {
            add { OnDeleteEvent += value; }
            remove { OnDeleteEvent -= value; }
        }

        /// <summary>
        /// 处理删除请求
        /// </summary>
        protected virtual void Core_OnDelete()
        {
            // Reached from ButtonClick for btnDelete; subscribers are invoked directly with no
            // arguments.
            if (OnDeleteEvent != null) OnDeleteEvent();
        }

        #endregion

        #region 查询

        /// <summary>
        /// 查询按钮的文本内容
        /// </summary>
        [Category("显示")]
        [Description("查询按钮的文本内容")]
        public string SearchButtonText
        {
            get { return _SearchButtonText; }
            set { _SearchButtonText = value; }
        }

        /// <summary>
        /// SQL参数变更事件
        /// </summary>
        [Description("Sql参数变更事件")]
        public event SearchHandle OnSearch
        {
            add { OnSearchEvent += value; }
            remove { OnSearchEvent -= value; }
        }

        /// <summary>
        /// 处理查询SQL语句变更事件
        /// </summary>
        protected virtual void Core_OnSearch(object sender)
        {
            // The filter is built only when someone listens, so a control with no subscribers
            // never walks its inputs.
            if (OnSearchEvent != null)
            {
                CoreBpmUtility.SqlFilter.ANDFilter filter = OutSqlBuilder();
                // Subscribers receive the AND-combined filter text and its parameter collection,
                // not the raw control values.
                SearchEventArgs args = new SearchEventArgs(filter.FilterString, filter.Parameters);
                // sender is the clicked search button, passed through from ButtonClick.
                OnSearchEvent(sender, args);
            }
        }

        /// <summary>
        /// 是否显示查询按钮
        /// </summary>
        [DefaultValue(false)]
        [Category("显示")]
        [Description("是否显示查询按钮")]
        public bool ShowSearch { get; set; }
        #endregion


        /// <summary>
        /// 添加自定义按钮
        /// </summary>
        [Browsable(false)]
        public Control[] AppendedButtons { get; set; }
        /// <summary>
        /// 所有按钮的宽度
        /// </summary>
        [Category("样式")]
        [Description("所有按钮的宽度")]
        public Size ButtonSize
        {
            get { return _ButtonSize; }
            // Read only by CreateButton; a change shows once the buttons are rebuilt by ReLoadUI.
            set { _ButtonSize = value; }
        }

        /// <summary>
        /// 统一文本输入框或者下拉列表控件的宽度
        /// </summary>
        [Description("文本输入框或者下拉列表控件的统一的宽度")]
        [Category("样式")]
        [DefaultValue(typeof(int), "0")]
        public int ContentControlWidth { get; set; }

        /// <summary>
        /// 面板的表格线条
        /// </summary>
        [Description("面板的表格线条")]
        [Category("样式")]
        public TableLayoutPanelCellBorderStyle PanelBorderStyle
        {
            get { return _PanelBorderStyle; }
            set { _PanelBorderStyle = value; }
        }

        /// <summary>
        /// 查询标签的布局方式
        /// </summary>
        [Description("标签的水平对齐方式")]
        [DefaultValue(typeof(AnchorStyles), "Left")]
        [Category("样式")]
        public AnchorStyles LabelAnchor
        {
            get { return _LabelAnchor; }
            // Copied to each label's Anchor as InitPanel creates it.
            set { _LabelAnchor = value; }
        }

        /// <summary>
        /// 输入的查询语句
        /// </summary>
        [DefaultValue("")]
        [Description("输入的查询语句。")]
        [Category("数据")]
        public string InSQL { get; set; }

        /// <summary>
        /// 输出的查询语句
        /// </summary>
        [Browsable(false)]
        public string OutSQL { get { return OutSqlBuilder().FilterString; } }

        /// <summary>
        /// 构建成的Sql语句
        /// </summary>
        private CoreBpmUtility.SqlFilter.ANDFilter OutSqlBuilder()
        {
            // Every call rebuilds the list from the current control values, so OutSQL reflects the
            // inputs at the moment it is read.
            CoreBpmUtility.SqlFilter.FilterExpressionList filterList = new CoreBpmUtility.SqlFilter.FilterExpressionList();
            // _CheckControl is null until Load or ReLoadUI has run, so this needs one of them
            // first; each entry pairs a field's checkbox with its input control.
            foreach (KeyValuePair<CheckBox, Control> item in _CheckControl.dicCtls)
            {
                CheckBox chb = item.Key;
                IControl ctl = item.Value as IControl;
                // Only inputs whose checkbox is unchecked add a condition; a checked box leaves
                // that field out of the filter.
                if (!chb.Checked)
                {
                    // Dispatch is on the exact runtime type name, so a control whose type name
                    // matches none of these cases contributes nothing.
                    switch (item.Value.GetType().Name)
                    {                     
                        case "CCheckBoxList":
                            #region CCheckBoxList的转换处理
                            string ctlValue = ctl.Value;
                            // Example: a Value of "A,,B" splits into A, empty and B; the empty
                            // piece is dropped, giving an IN filter over A and B, while an empty
                            // Value adds no filter.
                            string[] ctlValues = ctlValue.Split(',');
                            StringCollection values = new StringCollection();
                            foreach (string buff in ctlValues)
                            {
                                if (buff.Length > 0) values.Add(buff);
                            }
                            if (values.Count > 0)
                            {
                                CoreBpmUtility.SqlFilter.INFilter inFilter = new CoreBpmUtility.SqlFilter.INFilter(ctl.FieldName, values);
                                filterList.Add(inFilter);
                            }
                            #endregion

                            break;
                        case "CTextBox":
                            string textboxvalue = ctl.Value;
                            // An empty text box adds no condition; otherwise the field must equal
                            // the typed text.
                            if (!string.IsNullOrEmpty(textboxvalue))
                            {
                                CoreBpmUtility.SqlFilter.Filter filter = new CoreBpmUtility.SqlFilter.Filter(ctl.FieldName, CoreBpmUtility.SqlFilter.SqlOperators.Equal, textboxvalue);
                                filterList.Add(filter);
                            }
                            break;
                        case "CDropDownList":
                            #region CDropDownList的处理判断
                            string equalValue = ctl.Value;
                            // A selected item with a non-empty value becomes an equality test.
                            if (!string.IsNullOrEmpty(equalValue))
                            {
                                CoreBpmUtility.SqlFilter.Filter filter = new CoreBpmUtility.SqlFilter.Filter(ctl.FieldName, CoreBpmUtility.SqlFilter.SqlOperators.Equal, equalValue);
                                filterList.Add(filter);
                            }
                            else
                            {
                                #region CDropDownList:IN语法的支持
                                // When the blank entry is selected, the field is limited instead
                                // to every non-empty item value. Example: items with values "",
                                // "1" and "0" give an IN filter over 1 and 0, while a list with
                                // only blank values adds nothing.
                                StringCollection itemValues = new StringCollection();
                                CoreBpmUtility.ExtendControl.CDropDownList dropDownList = item.Value as CoreBpmUtility.ExtendControl.CDropDownList;
                                foreach (CListItem listItem in dropDownList.Items)
                                {
                                    if (string.IsNullOrEmpty(listItem.Value)) continue;
                                    itemValues.Add(listItem.Value);
                                }
                                if (itemValues.Count > 0)
                                {
                                    CoreBpmUtility.SqlFilter.INFilter inFilter = new CoreBpmUtility.SqlFilter.INFilter(ctl.FieldName, itemValues);
                                    filterList.Add(inFilter);
                                }
                                #endregion
                            }
                            #endregion

                            break;
                        case "DateTimeControl":
                            // Each child that implements IControl adds one condition with its own
                            // field name, operator and value, with no empty-value check, so a
                            // control with two such children yields two AND-ed conditions.
                            System.Collections.IEnumerator enumer = (item.Value as CoreBpmUtility.ExtendControl.DateTimeControl).Controls.GetEnumerator();
                            while (enumer.MoveNext())
                            {
                                IControl dtIctl = enumer.Current as IControl;
                                if (dtIctl != null)
                                {
                                    CoreBpmUtility.SqlFilter.Filter filter = new CoreBpmUtility.SqlFilter.Filter(dtIctl.FieldName, dtIctl.Operator, dtIctl.Value);
                                    filterList.Add(filter);
                                }
                            }
                            break;
                        case "NumericControl":
                            // Handled the same way as DateTimeControl, with one condition for each
                            // IControl child.
                            System.Collections.IEnumerator enums = (item.Value as Common.ExtendControl.NumericControl).Controls.GetEnumerator();
                            while (enums.MoveNext())
                            {
                                IControl dtIctl = enums.Current as IControl;
                                if (dtIctl != null)
                                {
                                    CoreBpmUtility.SqlFilter.Filter filter = new CoreBpmUtility.SqlFilter.Filter(dtIctl.FieldName, dtIctl.Operator, dtIctl.Value);
                                    filterList.Add(filter);
                                }
                            }
                            break;
                    }
                }
            }
            // All collected conditions are combined with AND; if none were collected, the list
            // passed in is empty.
            return new CoreBpmUtility.SqlFilter.ANDFilter(filterList);
        }

        /// <summary>
        /// 每行放置多少控件
        /// </summary>
        [Description("每行放置多少控件")]
        [Category("显示")]
        [DefaultValue(4)]
        public int RowControls
        {
            get { return _RowControls; }
            // Read only when InitPanel runs. The column count becomes twice this value, one label
            // column and one input column per field, and the row count is the field count divided
            // by it, rounded up.
            set { _RowControls = value; }
        }

        /// <summary>
        /// 关联SearchField控件属性
        /// </summary>
        [Browsable(false)]
        public FieldInfo[] SearchFields { get; set; }


        /// <summary>
        /// 选择排序字段后排序类型，默认为true（升序）
        /// </summary>
        [Category("数据")]
        [DefaultValue(true)]
        [Description("下拉选择排序字段的排序类型，默认为true（升序）")]
        public bool SortFieldAscend { get; set; }

        /// <summary>
        /// 需要排序的字段名称，多个使用逗号分隔
        /// </summary>
        [Category("数据")]
        [DefaultValue("")]
        [Description("查询排序字段名称集合，多个使用逗号分隔")]
        public string SortFieldNames { get; set; }

        #region 私有方法定义
        /// <summary>
        /// 创建用户操作按钮控件
        /// </summary>
        /// <param name="Ctl_Name">控件名称</param>
        /// <param name="Ctl_Text">控件文本</param>
        /// <returns>控件实例</returns>
        private Control CreateButton(string Ctl_Name, string Ctl_Text)
        {
            // The name must be one that ButtonClick switches on for the click to reach an event.
            Button bt = CreateControl(typeof(Button), Ctl_Name) as Button;
            bt.Name = Ctl_Name;
            bt.Text = Ctl_Text;
            bt.Click += new EventHandler(ButtonClick); //事件
            // Size.IsEmpty is true only for 0 x 0, so any other ButtonSize replaces the button's
            // default size.
            if (!ButtonSize.IsEmpty)
            {
                bt.Size = ButtonSize; //尺寸
            }
            return bt;
        }

        /// <summary>
        /// 动态创建界面
        /// </summary>
        private Control CreateControl(FieldInfo fieldInfo)
        {
            Control control = null;
            // Fields without a name produce null, and InitPanel then adds neither a label nor an
            // input for them.
            if (string.IsNullOrEmpty(fieldInfo.FieldName)) return control;
            string ctlname = $"{SEARCH_CONTROL_NAME_PREFIX}{fieldInfo.FieldName}";
            switch (fieldInfo.FieldType)
            {
                case FieldType.Boolean:
                    {
                        // A boolean field becomes a drop-down whose first entry has an empty
                        // value; with that entry selected, OutSqlBuilder falls back to an IN over
                        // the other item values.
                        CDropDownList chk = CreateControl(typeof(CDropDownList), ctlname) as CDropDownList;
                        chk.Items.Add(new CListItem("--所有--", ""));
                        if (fieldInfo.Items == null)
                        {
                            // Without supplied items the choices carry the values 1 and 0.
                            chk.Items.Add(new CListItem("是", "1"));
                            chk.Items.Add(new CListItem("否", "0"));
                        }
                        else
                        {
                            chk.Items.AddRange(fieldInfo.Items.ToArray());
                        }
                        // Index 0 is selected before the default value is applied, so the blank
                        // entry stays selected when no default is given.
                        chk.SelectedIndex = 0;
                        if (!string.IsNullOrEmpty(fieldInfo.DefaultValue))
                        {
                            chk.Value = fieldInfo.DefaultValue;
                        }
                        chk.Enabled = fieldInfo.Enabled;
                        if (ContentControlWidth > 0) chk.Width = ContentControlWidth;
                        control = chk;
                        break;
                    }
                case FieldType.DateTime:
                    {
                        // The date and numeric controls are created with new rather than
                        // CreateControl, so they do not go through the designer host.
                        CoreBpmUtility.ExtendControl.DateTimeControl dtControl = new CoreBpmUtility.ExtendControl.DateTimeControl();
                        dtControl.FieldInfo = fieldInfo;
                        dtControl.Name = $"{SEARCH_CONTROL_NAME_PREFIX}{fieldInfo.FieldName}";
                        dtControl.Enabled = fieldInfo.Enabled;
                        dtControl.CustomFormat = fieldInfo.CustomFormat;
                        if (!string.IsNullOrEmpty(fieldInfo.DefaultValue))
                        {
                            dtControl.DefaultValue = fieldInfo.DefaultValue;
                        }
                        control = dtControl;
                        break;
                    }
                case FieldType.Numeric:
                    {
                        // Unlike the date control, this control gets no Name here.
                        Common.ExtendControl.NumericControl nctrl = new Common.ExtendControl.NumericControl();
                        nctrl.FieldInfo = fieldInfo;
                        nctrl.Enabled = fieldInfo.Enabled;
                        nctrl.CustomFormat = fieldInfo.CustomFormat;
                        if (!string.IsNullOrEmpty(fieldInfo.DefaultValue))
                        {
                            nctrl.DefaultValue = fieldInfo.DefaultValue;
                        }
                        // Limits are applied only when positive, so a configured bound of 0 or
                        // below leaves the control's own limit in place.
                        if (fieldInfo.MaxValue > 0)
                        {
                            nctrl.MaxValue = fieldInfo.MaxValue;
                        }
                        if (fieldInfo.MinValue > 0)
                        {
                            nctrl.MinValue = fieldInfo.MinValue;
                        }
                        control = nctrl;
                        break;
                    }
                case FieldType.String:
                    if (fieldInfo.Items != null)
                    {
                        // With items present, ItemsType chooses between a checkbox list and a
                        // drop-down.
                        if (fieldInfo.ItemsType == ListControlType.CheckBoxList)
                        {
                            CCheckBoxList chk = CreateControl(typeof(CCheckBoxList), ctlname) as CCheckBoxList;
                            chk.Items.AddRange(fieldInfo.Items.ToArray());
                            chk.SelectedIndex = 0;
                            chk.Enabled = fieldInfo.Enabled;
                            if (ContentControlWidth > 0) chk.Width = ContentControlWidth;
                            if (!string.IsNullOrEmpty(fieldInfo.DefaultValue))
                            {
                                chk.Value = fieldInfo.DefaultValue;
                            }

                            control = chk;
                        }
                        else if (fieldInfo.ItemsType == ListControlType.DropDownList)
                        {
                            CDropDownList dp = CreateControl(typeof(CDropDownList), ctlname) as CDropDownList;

                            dp.FieldName = fieldInfo.FieldName;
                            dp.Items.Add(new CListItem("--所有--", ""));
                            dp.Items.AddRange(fieldInfo.Items.ToArray());
                            dp.SelectedIndex = 0;
                            dp.Name = $"{SEARCH_CONTROL_NAME_PREFIX}{fieldInfo.FieldName}";
                            if (!string.IsNullOrEmpty(fieldInfo.DefaultValue))
                            {
                                dp.Value = fieldInfo.DefaultValue;
                            }
                            dp.Enabled = fieldInfo.Enabled;
                            // The change handler is attached only for fields that name a target
                            // field.
                            if (!string.IsNullOrEmpty(fieldInfo.TargetFieldName))
                            {
                                dp.SelectedIndexChanged += dropDownList_SelectedIndexChanged;
                            }
                            if (ContentControlWidth > 0) dp.Width = ContentControlWidth;
                            control = dp;
                        }
                    }
                    else
                    {
                        // A string field without items becomes a free-text box, matched by
                        // equality in OutSqlBuilder.
                        CTextBox ctb = CreateControl(typeof(CTextBox), ctlname) as CTextBox;
                        ctb.Enabled = fieldInfo.Enabled;
                        ctb.FieldName = fieldInfo.FieldName;
                        ctb.FieldType = fieldInfo.FieldType;
                        if (ContentControlWidth > 0) ctb.Width = ContentControlWidth;
                        if (fieldInfo.IsMultiLine)
                        {
                            ctb.Multiline = true;
                            ctb.ScrollBars = ScrollBars.Vertical;
                            // Multi-line boxes get a fixed height of 80 pixels with a vertical
                            // scroll bar.
                            ctb.Height = 80;
                        }
                        // DefaultValue is assigned even when it is empty, unlike the other
                        // branches, which skip empty defaults.
                        ctb.Value = fieldInfo.DefaultValue;
                        control = ctb;
                    }
                    break;
            }
            // Applied after the type-specific setup, so a positive per-field width overrides
            // ContentControlWidth.
            if (fieldInfo.Width > 0)
            {
                control.Width = fieldInfo.Width;
            }
            // Every input carries its field name into the filters; the range controls pass it to their children.
            IControl input = control as IControl;
            if (input != null) input.FieldName = fieldInfo.FieldName;
            return control;
        }

        /// <summary>
        /// 下拉框联动事件处理方法
        /// </summary>
        private void dropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 绑定下拉框联动事件
        /// </summary>
        private void BindSelectItemChange(FieldInfo fieldInfo)
        {
            string name = $"{SEARCH_CONTROL_NAME_PREFIX}{fieldInfo.FieldName}";
            Control[] cts = Controls.Find(name, true);
            if (cts.Length > 0)
            {
            }
        }
        #endregion
        #region 按钮的处理
        /// <summary>
        /// 按钮的处理
        /// </summary>
        private void ButtonClick(object obj, EventArgs args)
        {
            Control ctl = obj as Control;
            // Routing is by control name, so only buttons made by CreateButton with these three
            // names raise events; AppendedButtons are not attached to this handler.
            switch (ctl.Name)
            {
                case "btnAddNew":
                    Core_OnAddNew();
                    break;
                case "btnNormalSearch":
                    Core_OnSearch(ctl);
                    break;
                case "btnDelete":
                    Core_OnDelete();
                    break;
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitPanel()
        {
            // Disposes from the end because each disposed child leaves mainPanel.Controls; callers
            // replace the CheckControl before this runs, so its new pairs never refer to these
            // disposed controls.
            for (int i = mainPanel.Controls.Count - 1; i >= 0; i--) mainPanel.Controls[i].Dispose();
            mainPanel.Controls.Clear();
            // With no fields, whether null or empty, the panel stays empty and no buttons are
            // shown.
            if (SearchFields == null) return;
            if (SearchFields.Length > 0)
            {
                mainPanel.ColumnStyles.Clear();
                mainPanel.RowStyles.Clear();
                mainPanel.CellBorderStyle = PanelBorderStyle;
                // Example: 10 fields with 4 per row give 10 % 4 = 2, so 10 / 4 + 1 = 3 rows; 8
                // fields give exactly 2.
                if (SearchFields.Length % RowControls == 0)
                {
                    mainPanel.RowCount = SearchFields.Length / RowControls;
                }
                else
                {
                    mainPanel.RowCount = SearchFields.Length / RowControls + 1;
                }
                // Each field takes a label column and a content column, so 4 fields per row means
                // 8 auto-sized columns.
                mainPanel.ColumnCount = RowControls * 2;
                for (int i = 0; i < mainPanel.ColumnCount; i++)
                {
                    mainPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                }
                // columnSpan counts the columns already used in the current row, and rowSpan is
                // the index of the current row.
                int columnSpan = 0;
                int rowSpan = 0;
                for (int i = 0; i < SearchFields.Length; i++)
                {
                    FieldInfo fieldInfo = SearchFields[i];

                    // A label is created for every field but added only when an input control was
                    // produced.
                    Label label = this.CreateControl(typeof(Label),"") as Label;
                    label.AutoSize = true;
                    label.TextAlign = ContentAlignment.MiddleLeft;
                    label.BringToFront();
                    label.Text = $"{fieldInfo.ViewName}:";
                    label.Anchor = LabelAnchor;
                    Control control = this.CreateControl(fieldInfo);
                    if (control != null)
                    {
                        mainPanel.Controls.Add(label);
                        mainPanel.SetRow(label, rowSpan);

                        Panel panel = this.CreateControl(typeof(Panel), "") as Panel;
                        panel.BringToFront();
                        panel.AutoSize = true;
                        panel.Anchor = AnchorStyles.Left;
                        // The checkbox name has its own prefix ahead of the field name, so it does
                        // not clash with the input's SCL_ name.
                        CheckBox checkBox = this.CreateControl(typeof(CheckBox),$"{SEARCH_CHECKBOX_CONTROL_NAME_PREFIX}{fieldInfo.FieldName}") as CheckBox;
                        checkBox.AutoSize = true;
                        checkBox.Location = new Point(0, 7);
                        panel.Controls.Add(checkBox);
                        // The input sits just right of the checkbox, 3 pixels from the top, while
                        // the checkbox sits 7 pixels down.
                        control.Location = new Point(checkBox.Location.X + checkBox.Width, 3);
                        panel.Controls.Add(control);

                        mainPanel.Controls.Add(panel);
                        
                        // Registers the checkbox/input pair that OutSqlBuilder later reads.
                        _CheckControl.dicCtls.Add(checkBox, control);

                        int next = i + 1;
                        bool hasnext = next < SearchFields.Length;
                        // A ColumnSpan of 0 means one column; a span wider than the table is cut
                        // to ColumnCount - 1.
                        int cSpan = fieldInfo.ColumnSpan == 0 ? 1 : fieldInfo.ColumnSpan;
                        cSpan = cSpan > mainPanel.ColumnCount ? mainPanel.ColumnCount - 1 : cSpan;
                        bool isNewRow = true;
                        if (hasnext)
                        {
                            int span = cSpan + 1;
                            // The next field needs its span plus one column for its label, which
                            // is 2 when its ColumnSpan is 0.
                            int newSpan = SearchFields[next].ColumnSpan == 0 ? 2 : SearchFields[next].ColumnSpan + 1;
                            // Trace with 8 columns and all spans 0: with 0, 2 and 4 columns
                            // already used, 8 - columnSpan - 2 is 6, 4 and 2, all at least 2; with
                            // 6 used it is 0, so the fourth field ends the row.
                            isNewRow = (mainPanel.ColumnCount - columnSpan - span) < newSpan;
                        }
                        // The last field always ends its row, since there is no next field to
                        // test.
                        if (isNewRow)
                        {
                            // The panel that ends a row stretches over the rest of it: with 6 of 8
                            // columns used, it spans 8 - 6 - 1 = 1 column.
                            mainPanel.SetColumnSpan(panel, mainPanel.ColumnCount - columnSpan - 1);
                            mainPanel.SetRow(panel, rowSpan);
                            columnSpan = 0;
                            rowSpan++;
                        }
                        else
                        {
                            // Adds this field's content and label columns to the count used in the
                            // row.
                            columnSpan += cSpan + 1;
                            if (fieldInfo.ColumnSpan > 0)
                            {
                                mainPanel.SetColumnSpan(panel, cSpan);
                            }
                            else
                            {
                                mainPanel.Controls.Add(panel);
                            }
                        }
                    }
                }

                //增加按钮和查询按钮
                FlowLayoutPanel buttonPanel = this.CreateControl(typeof(FlowLayoutPanel),"") as FlowLayoutPanel;
                buttonPanel.AutoSize = true;
                buttonPanel.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                // Buttons are added in the order search, add, delete, followed by any appended
                // controls.
                if (ShowSearch)
                {
                    Control search = CreateButton("btnNormalSearch", SearchButtonText);
                    buttonPanel.Controls.Add(search);
                }
                if (ShowAddNew)
                {
                    Control addNew = CreateButton("btnAddNew", AddNewButtonText);
                    buttonPanel.Controls.Add(addNew);
                }
                if (ShowDelete)
                {
                    Control delete = CreateButton("btnDelete", DeleteButtonText);
                    buttonPanel.Controls.Add(delete);
                }
                if (AppendedButtons != null)
                {
                    foreach (Control ctl in AppendedButtons)
                    {
                        buttonPanel.Controls.Add(ctl);
                    }
                }
                // The button strip is placed only when it holds at least one control, and it spans
                // every column.
                if (buttonPanel.Controls.Count > 0)
                {
                    mainPanel.Controls.Add(buttonPanel);
                    mainPanel.SetColumnSpan(buttonPanel, mainPanel.ColumnCount);
                }
            }
        }
        #endregion

        #region 控件事件

        private void SearchControl_Load(object sender, EventArgs e)
        {
            // A fresh CheckControl must exist before InitPanel, which fills it with pairs;
            // BindEvent is called only after all pairs have been added.
            _CheckControl = new CoreBpm.Utility.CtlFactory.ExtendControl.CheckControl();
            this.InitPanel();
            this._CheckControl.BindEvent();
        }

        public void ReLoadUI()
        {
            // Runs the same sequence as the Load handler, for rebuilding after properties such as
            // SearchFields or RowControls change; the previous pairs are dropped with the old
            // CheckControl.
            _CheckControl = new CoreBpm.Utility.CtlFactory.ExtendControl.CheckControl();
            this.InitPanel();
            this._CheckControl.BindEvent();
        }
        #endregion
    }
}
