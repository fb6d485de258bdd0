/*
 * Builds a field editor: InitPanel turns the EidtFields array into label and input pairs in a
 * TableLayoutPanel, RowControls pairs per row, plus an optional row holding Save and Cancel
 * buttons. When an IDesignerHost is set, every control is created through it, so the controls
 * become designer components; otherwise they are created by reflection. Each input carries its
 * field name, which AddDataSource uses to bind its Value to a BindingSource column, and which
 * getControlValues uses to collect values into a Hashtable. Style properties push their value into
 * the child controls that already exist, and the stored values are read again on the next rebuild.
 * The panel is built on Load, again when DesignerHost is set, and on ReLoadUI.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CoreBpm;
using PropertyTab = CoreBpm.PropertyTab;

using CoreBpmUtility.Cache;
using System.Reflection;

namespace CoreBpmUtility.ExtendControl.EditControl
{
    public class EditControl : UserControl
    {
        /// <summary>
        /// Prefix for generated names, so the input for field "Amount" is named "ECL_Amount" and
        /// can be found by that name.
        /// </summary>
        private const string EDIT_CONTROL_NAME_PREFIX = "ECL_";
        LRUCache<FieldInfo> ctlCache = new LRUCache<FieldInfo>(20);

        /// <summary>
        /// 设计器组件容器
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 主面板
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel mainPanel;

        #region 私有字段
        /// <summary>
        /// 设计器服务
        /// </summary>
        private IDesignerHost _Host;


        /// <summary>
        /// 按钮尺寸
        /// </summary>
        private Size _ButtonSize;

        /// <summary>
        /// 取消按钮的文本
        /// </summary>
        private string _CancelButtonText = "取消";

        /// <summary>
        /// 取消按钮是否显示
        /// </summary>
        private bool _CancelButtonVisible = false;

        /// <summary>
        /// 输入框控件的宽度
        /// </summary>
        private int _ContentControlWidth = 0;

        /// <summary>
        /// 控件类型
        /// </summary>
        private ControlType _ControlType = ControlType.Edit;

        /// <summary>
        /// Backing value for LabelAnchor, which the setter pushes into existing labels; InitPanel
        /// does not read it.
        /// </summary>
        private AnchorStyles _LabelAnchor = AnchorStyles.Left;

        /// <summary>
        /// 编辑字段
        /// </summary>
        private FieldInfo[] _EidtFields;

        /// <summary>
        /// TableLayoutPanel
        /// </summary>
        private TableLayoutPanelCellBorderStyle _PanelBorderStyle = TableLayoutPanelCellBorderStyle.None;


        /// <summary>
        /// 每行控件组数目
        /// </summary>
        private int _RowControls = 2;

        /// <summary>
        /// 保存按钮文本
        /// </summary>
        private string _SaveButtonText = "保存";

        /// <summary>
        /// 保存按钮是否显示
        /// </summary>
        private bool _SaveButtonVisible = false;


        /// <summary>
        /// 表的集合
        /// </summary>
        private System.Collections.Hashtable TablesDataSource = new System.Collections.Hashtable();
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public EditControl()
        {
            // Starts from an empty collection so that mainPanel is the only child. With no host
            // yet, mainPanel is created through Activator.
            this.Controls.Clear();
            InitDesignerHost();
        }
        #endregion

        #region 组件设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mainPanel = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.AutoScroll = true;
            this.mainPanel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.mainPanel.ColumnCount = 2;
            this.mainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.mainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.RowCount = 1;
            this.mainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.mainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.mainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.mainPanel.Size = new System.Drawing.Size(440, 35);
            this.mainPanel.TabIndex = 1;
            // 
            // EditControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(216, 229, 246);
            this.Controls.Add(this.mainPanel);
            this.Name = "EditControl";
            this.Size = new System.Drawing.Size(440, 35);
            this.Load += new System.EventHandler(this.EditControl_Load);
            this.ResumeLayout(false);
        }
        #endregion

        #region 公共属性
        public IDesignerHost DesignerHost
        {
            get { return _Host; }
            set
            {
                // Setting a host rebuilds everything. Old children are disposed, a new mainPanel
                // is created through the host, and InitPanel refills it from EidtFields.
                _Host = value;
                // Walks backward because disposing a child removes it from Controls, which would
                // shift the indices of a forward loop.
                for (int i = this.Controls.Count - 1; i >= 0; i--) this.Controls[i].Dispose();
                this.Controls.Clear();
                InitDesignerHost();
                ReLoadUI();
            }
        }

        /// <summary>
        /// 初始化服务设置
        /// </summary>
        private void InitDesignerHost()
        {
            //mainPanel
            this.mainPanel = CreateControl(typeof(TableLayoutPanel), EDIT_CONTROL_NAME_PREFIX + "mainPanel") as TableLayoutPanel;
            mainPanel.AutoScroll = true;
            mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            mainPanel.Location = new System.Drawing.Point(0, 0);
            mainPanel.Name = EDIT_CONTROL_NAME_PREFIX + "mainPanel";
            // These starting rows and row styles are temporary; InitPanel clears them and sets its
            // own layout once fields exist.
            mainPanel.RowCount = 1;
            mainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32));
            mainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32));
            mainPanel.Size = new System.Drawing.Size(449, 33);
            mainPanel.TabIndex = 0;

            // mainPanel is added directly to this control, not through the host; all field
            // controls are later placed inside it.
            this.Controls.Add(mainPanel);
        }

        /// <summary>
        /// 创建控件
        /// </summary>
        /// <param name="controlType"></param>
        /// <param name="CtlName"></param>
        /// <returns></returns>
        private Control CreateControl(Type controlType, string CtlName)
        {
            Control ctl = null;

            // With a host, only Control types that are not Form are created, and any other type
            // leaves the result null. An empty name lets the host choose one.
            if (DesignerHost != null)
            {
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
                        ctl = DesignerHost.CreateComponent(controlType, CtlName) as Control;
                    }
                }

            }
            else
            {
                // Without a host, the type needs a public parameterless constructor. Name is set
                // even when it is empty, as it is for labels and the button panel.
                ctl = Activator.CreateInstance(controlType) as Control;
                ctl.Name =CtlName;
            }

            return ctl;
        }

        /// <summary>
        /// 创建按钮
        /// </summary>
        /// <param name="Ctl_Name"></param>
        /// <param name="Ctl_Text"></param>
        /// <returns></returns>
        private Control CreateButton(string Ctl_Name,string Ctl_Text)
        {
            Button btn = CreateControl(typeof(Button), Ctl_Name) as Button;
            // ButtonClick dispatches on Name, so the name must stay "btnSave" or "btnCancel" for
            // the click to raise an event.
            btn.Name = Ctl_Name;
            btn.Text = Ctl_Text;
            btn.Click += new EventHandler(ButtonClick);

            // An empty ButtonSize keeps the button's default size.
            if (!ButtonSize.IsEmpty) btn.Size = ButtonSize;

            return btn;
        }

        /// <summary>
        /// 创建编辑组件
        /// </summary>
        /// <param name="fieldInfo"></param>
        /// <returns></returns>
        private Control CreateControl(FieldInfo fieldInfo)
        {
            Control ctlReturn = null;
            // fieldInfo must not be null. An empty FieldName returns null, and InitPanel then adds
            // neither label nor input for it.
            string ctlName = EDIT_CONTROL_NAME_PREFIX + fieldInfo.FieldName;

            if (string.IsNullOrEmpty(fieldInfo.FieldName)) return ctlReturn;

            // The input is picked by field type. Boolean gives a drop-down, DateTime a date
            // picker, Numeric a number box, and String a check list, drop-down or text box
            // depending on Items and ItemsType. Any other type yields null.
            switch (fieldInfo.FieldType)
            {
                case FieldType.Boolean:
                    CDropDownList dpctl
                        = CreateControl(typeof(CDropDownList), ctlName) as CDropDownList;
                    // Index 0 is a placeholder item with an empty value and is selected first.
                    // When Items is null, it is followed by the items "1" and "0".
                    dpctl.Items.Add(new CListItem("--所有--", ""));
                    if (fieldInfo.Items == null)
                    {
                        dpctl.Items.Add(new CListItem("是", "1"));
                        dpctl.Items.Add(new CListItem("否", "0"));
                    }
                    else
                    {
                        dpctl.Items.AddRange(fieldInfo.Items.ToArray());
                    }
                    dpctl.SelectedIndex = 0;
                    // DefaultValue is applied after SelectedIndex 0, so it replaces the
                    // placeholder when set.
                    if (!string.IsNullOrEmpty(fieldInfo.DefaultValue)) dpctl.Value = fieldInfo.DefaultValue;
                    dpctl.Enabled = fieldInfo.Enabled;
                    if (ContentControlWidth > 0) dpctl.Width = ContentControlWidth;

                    ctlReturn = dpctl;
                    break;
                case FieldType.DateTime:
                    CDateTime dtctl = CreateControl(typeof(CDateTime), ctlName) as CDateTime;
                    dtctl.Enabled = fieldInfo.Enabled;
                    // The picker always shows the field's CustomFormat. ContentControlWidth is not
                    // applied here; only fieldInfo.Width further down can change its width.
                    dtctl.CustomFormat = fieldInfo.CustomFormat;
                    dtctl.Format = DateTimePickerFormat.Custom;
                    if (!string.IsNullOrEmpty(fieldInfo.DefaultValue)) dtctl.Value = fieldInfo.DefaultValue;

                    ctlReturn = dtctl;
                    break;
                case FieldType.Numeric:
                    CNumericUpDown nuctl = CreateControl(typeof(CNumericUpDown), ctlName) as CNumericUpDown;
                    nuctl.Enabled = fieldInfo.Enabled;
                    if (ContentControlWidth > 0) nuctl.Width = ContentControlWidth;
                    // Bounds are applied only when above zero, so a zero or negative MaxValue or
                    // MinValue keeps the control's own default.
                    if (fieldInfo.MaxValue > 0) nuctl.Maximum = fieldInfo.MaxValue;
                    if (fieldInfo.MinValue > 0) nuctl.Minimum = fieldInfo.MinValue;
                    if (!string.IsNullOrEmpty(fieldInfo.CustomFormat))
                    {
                        int index = fieldInfo.CustomFormat.IndexOf('.');
                        // Decimal places are the characters after the first '.'. For example,
                        // "0.00" gives 4 - 1 - 1 = 2; a format without '.' gives 0.
                        nuctl.DecimalPlaces = index < 0 ? 0 : fieldInfo.CustomFormat.Length - index - 1;
                    }

                    if (!string.IsNullOrEmpty(fieldInfo.DefaultValue)) nuctl.Value = fieldInfo.DefaultValue;

                    ctlReturn = nuctl;
                    break;
                case FieldType.String:

                    // With Items, ItemsType chooses the list control. An ItemsType other than
                    // CheckBoxList or DropDownList leaves the result null, so InitPanel skips the
                    // field. Without Items, a text box is used.
                    if (fieldInfo.Items != null)
                    {
                        if (fieldInfo.ItemsType == ListControlType.CheckBoxList)
                        {
                            CCheckBoxList ckctl = CreateControl(typeof(CCheckBoxList), ctlName) as CCheckBoxList;
                            ckctl.Items.AddRange(fieldInfo.Items.ToArray());
                            // The check list has no placeholder, so index 0 is the first real item
                            // until DefaultValue overrides it.
                            ckctl.SelectedIndex = 0;
                            ckctl.Name = EDIT_CONTROL_NAME_PREFIX + fieldInfo.FieldName;
                            ckctl.Enabled = fieldInfo.Enabled;
                            if (ContentControlWidth > 0) ckctl.Width = ContentControlWidth;
                            if (!string.IsNullOrEmpty(fieldInfo.DefaultValue)) ckctl.Value = fieldInfo.DefaultValue;

                            ctlReturn = ckctl;
                        }
                        else if (fieldInfo.ItemsType == ListControlType.DropDownList)
                        {
                            CDropDownList listctl = CreateControl(typeof(CDropDownList), ctlName) as CDropDownList;
                            listctl.Items.Add(new CListItem("--所有--", ""));
                            listctl.Items.AddRange(fieldInfo.Items.ToArray());
                            listctl.SelectedIndex = 0;
                            listctl.Name = EDIT_CONTROL_NAME_PREFIX + fieldInfo.FieldName;
                            if (!string.IsNullOrEmpty(fieldInfo.DefaultValue)) listctl.Value = fieldInfo.DefaultValue;
                            listctl.Enabled = fieldInfo.Enabled;
                            // The index-change handler is hooked only for fields that name a
                            // TargetFieldName.
                            if (!string.IsNullOrEmpty(fieldInfo.TargetFieldName))
                            {
                                listctl.SelectedIndexChanged += new EventHandler(dropDownList_SelectedIndexChanged);
                            }

                            if (ContentControlWidth > 0)
                                listctl.Width = ContentControlWidth;

                            ctlReturn = listctl;
                        }
                        
                    }
                    else
                    {
                        CTextBox txtctl = CreateControl(typeof(CTextBox), ctlName) as CTextBox;
                        txtctl.Enabled = fieldInfo.Enabled;
                        txtctl.FieldName = fieldInfo.FieldName;
                        txtctl.FieldType = fieldInfo.FieldType;
                        if (ContentControlWidth > 0) txtctl.Width = ContentControlWidth;

                        if (fieldInfo.IsMultiLine)
                        {
                            // Multi-line fields get a vertical scroll bar and a fixed height of 80
                            // pixels.
                            txtctl.Multiline = true;
                            txtctl.ScrollBars = ScrollBars.Vertical;
                            txtctl.Height = 80;
                        }
                        // Here DefaultValue is assigned even when it is null or empty, unlike the
                        // other branches.
                        txtctl.Value = fieldInfo.DefaultValue;

                        ctlReturn = txtctl;
                    }
                    break;
                default:
                    break;
            }

            //控件宽度设置
            if (fieldInfo.Width > 0 && ctlReturn != null) ctlReturn.Width = fieldInfo.Width;
            // Every input is keyed by its field name, for data binding and getControlValues.
            if (ctlReturn != null) ((IControl)ctlReturn).FieldName = fieldInfo.FieldName;

            return ctlReturn;
        }


        /// <summary>
        /// 所有按钮的尺寸
        /// </summary>
        [Browsable(false),
            System.ComponentModel.Category("样式"),
            System.ComponentModel.Description("所有按钮的宽度"),
            PropertyTab.CorePropertiesTabDisplay(true)]
        public Size ButtonSize
        {
            get { return _ButtonSize; }
            set
            {
                _ButtonSize = value;
                // An empty size is stored but not pushed to existing buttons, which keep their
                // current size.
                if (!value.IsEmpty)
                    SetCtlsProperty(typeof(Button), this.Controls, "Size", value);
                
            }
        }

        /// <summary>
        ///  取消按钮的文本
        /// </summary>
        [Browsable(false),
            System.ComponentModel.Category("样式"),
            PropertyTab.CorePropertiesTabDisplay(true),
            System.ComponentModel.Description("取消按钮的文本")]
        public string CancelButtonText
        {
            get { return _CancelButtonText; }
            set
            {
                _CancelButtonText = value;
                // SetCtlProperty changes btnCancel only if it already exists. The stored text is
                // used when InitPanel next creates the button.
                SetCtlProperty( "btnCancel", "Text", value);
            }
        }

        /// <summary>
        /// 取消按钮的是否显示
        /// </summary>
        [Browsable(false),
            System.ComponentModel.Category("显示"),
            PropertyTab.CorePropertiesTabDisplay(true),
            System.ComponentModel.Description("取消按钮的是否显示")]
        public bool CancelButtonVisible
        {
            get { return _CancelButtonVisible; }
            set
            {
                _CancelButtonVisible = value;
                // InitPanel creates the button only while this is true, so turning it on for a
                // built panel needs ReLoadUI before the button appears.
                SetCtlProperty("btnCancel", "Visible", value);
            }
        }

        /// <summary>
        /// 输入框控件的宽度
        /// </summary>
        [Browsable(false),
            System.ComponentModel.Category("样式"),
            PropertyTab.CorePropertiesTabDisplay(true),
            System.ComponentModel.Description("文本输入款或者下拉列表控件的统一的宽度")]
        public int ContentControlWidth
        {
            get { return _ContentControlWidth; }
            set
            {
                _ContentControlWidth = value;
                // Zero or negative is stored but not pushed, leaving each input at its own width.
                // The date picker is not one of these four types.
                if (_ContentControlWidth > 0)
                {
                    SetCtlsProperty(typeof(CDropDownList), this.Controls, "Width", value);
                    SetCtlsProperty(typeof(CTextBox), this.Controls, "Width", value);
                    SetCtlsProperty(typeof(CNumericUpDown), this.Controls, "Width", value);
                    SetCtlsProperty(typeof(CCheckBoxList), this.Controls, "Width", value);
                }
            }
        }
        /// <summary>
        /// 控件类型
        /// </summary>
        [
            Browsable(false),
            Description("控件类型"),
        PropertyTab.CorePropertiesTabDisplay(false)           
        ]
        public ControlType ControlType
        {
            get { return _ControlType; }
            set { _ControlType = value; }
        }

        /// <summary>
        /// 编辑字段
        /// </summary>
        [Browsable(false),
            Description("编辑字段"),
        PropertyTab.CorePropertiesTabDisplay(false)
        ]
        public FieldInfo[] EidtFields
        {
            get { return _EidtFields; }
            // Setting the fields does not rebuild the panel; InitPanel reads them on Load and in
            // ReLoadUI.
            set { _EidtFields = value; }
        }

        
        /// <summary>
        /// 标签的水平对齐方式
        /// </summary>
        [Browsable(false),
            PropertyTab.CorePropertiesTabDisplay(true),
            System.ComponentModel.Category("样式"),
            DefaultValue(typeof(AnchorStyles), "Left"),
        System.ComponentModel.Description("标签的水平对齐方式")]
        public AnchorStyles LabelAnchor
        {
            get { return _LabelAnchor; }
            set
            {
                _LabelAnchor = value;
                // Reaches labels at any depth; labels made by a later InitPanel are anchored
                // Top|Right again.
                SetCtlsProperty(typeof(Label), this.Controls, "Anchor", value);
            }
        }
        #endregion
        /// <summary>
        /// 取消按钮事件
        /// </summary> 
        [Browsable(false),
            System.ComponentModel.Category("CoreBpm事件"),
            PropertyTab.CoreEventTabDisplay(true),
            System.ComponentModel.Description("取消按钮事件")]
        public event CancelHandler OnCancel;

        /// <summary>
        /// 取消按钮，触发取消事件.
        /// </summary>
        protected virtual void Core_OnCancel()
        {
            // Raised only when a handler is subscribed; ButtonClick calls this for the button
            // named btnCancel.
            if (OnCancel != null)
                OnCancel();
        }

        /// <summary>
        /// 保存按钮事件
        /// </summary> 
        [Browsable(false),
            System.ComponentModel.Category("CoreBpm事件"),
            PropertyTab.CoreEventTabDisplay(true),
            System.ComponentModel.Description("保存按钮事件")]
        public event SaveDataHandler OnSaveData;
        /// <summary>
        /// 保存按钮响应事件，触发保存事件.
        /// </summary>
        protected virtual void Core_OnSaveData()
        {
            // Raised only when a handler is subscribed; ButtonClick calls this for the button
            // named btnSave.
            if (OnSaveData != null)
                OnSaveData();
        }

        /// <summary>
        /// tableLayoutPanel表格边框线条
        /// </summary>
        [Browsable(false),
            System.ComponentModel.Description("面板的表格线条"),
            PropertyTab.CorePropertiesTabDisplay(true),
            System.ComponentModel.Category("样式")]
        public TableLayoutPanelCellBorderStyle PanelBorderStyle
        {
            get { return _PanelBorderStyle; }
            set
            {
                _PanelBorderStyle = value;
                // Applied to mainPanel at once, and copied again by each InitPanel.
                mainPanel.CellBorderStyle = value;
            }
        }

        /// <summary>
        /// 每行最多控件组数目
        /// </summary>
        [Browsable(false),
            System.ComponentModel.Description("每行放置的控件组数目，默认为2个"),
            PropertyTab.CorePropertiesTabDisplay(true),
            System.ComponentModel.Category("显示")]
        public int RowControls
        {
            get { return _RowControls; }
            set
            {
                // Only InitPanel reads this, so a change shows after ReLoadUI. It is a divisor
                // there, so it must be above zero.
                _RowControls = value;
            }
        }

        /// <summary>
        /// 保存按钮的文本
        /// </summary>
        [Browsable(false),
            PropertyTab.CorePropertiesTabDisplay(true),
            System.ComponentModel.Category("显示"),
            System.ComponentModel.Description("保存按钮的文本")]
        public string SaveButtonText
        {
            get { return _SaveButtonText; }
            set
            {
                _SaveButtonText = value;
                SetCtlProperty( "btnSave", "Text", value);
            }
        }

        /// <summary>
        /// 保存按钮的是否显示
        /// </summary>
        [Browsable(false),
            PropertyTab.CorePropertiesTabDisplay(true),
            System.ComponentModel.Category("显示"),
            System.ComponentModel.Description("保存按钮的是否显示")]
        public bool SaveButtonVisible
        {
            get { return _SaveButtonVisible; }
            set
            {
                _SaveButtonVisible = value;
                // Only an existing btnSave is changed; InitPanel creates the button only while
                // this is true.
                SetCtlProperty("btnSave", "Visible", value);
            }
        }
        

        #region 对表数据的绑定及批量控制
        /// <summary>
        /// 添加要绑定的数据表
        /// </summary>
        /// <param name="TableName">数据表名称</param>
        /// <param name="bindSource">数据绑定控件</param>
        public void AddDataSource(string TableName, System.Windows.Forms.BindingSource bindSource)
        {
            // A known table name is replaced rather than added again, because Hashtable.Add throws
            // on a duplicate key. Both paths rebind every control.
            if (TablesDataSource.ContainsKey(TableName))
            {
                TablesDataSource[TableName] = bindSource;
                SetDataSource(this.Controls);
            }
            else
            {
                TablesDataSource.Add(TableName, bindSource);
                SetDataSource(this.Controls);
            }
        }

        /// <summary>
        /// 清除已添加过绑定的数据表
        /// </summary>
        public void ClearDataSource()
        {
            // Only the table map is reset. Bindings already on controls stay until SetDataSource
            // runs again through AddDataSource.
            TablesDataSource = new System.Collections.Hashtable();
        }

        /// <summary>
        /// 设置组件数据绑定，
        /// </summary>
        /// <param name="ctc"></param>
        private void SetDataSource(Control.ControlCollection ctc)
        {
            IControl ctl;
            string TableKey;
            BindingSource source;
            foreach (Control ctr in ctc)
            {
                ctl = ctr as IControl;
                if (ctl != null)
                {
                    // Old bindings are dropped first, so each pass binds only from the current
                    // table map.
                    ctr.DataBindings.Clear();
                    // Hashtable enumeration is not insertion order, so when several tables share a
                    // column name, the table bound need not be the one added first.
                    foreach (System.Collections.DictionaryEntry de in TablesDataSource)
                    {
                        TableKey = de.Key as string;
                        source = de.Value as BindingSource;
                        // Binds the control's Value property to the column named by its FieldName,
                        // from the first table that has that column.
                        if (ctr.DataBindings["Value"] == null && source.GetItemProperties(null).Find(ctl.FieldName, true) != null)
                            ctr.DataBindings.Add("Value", source, string.Format("{0}", ctl.FieldName));
                    }
                }
                // Recurses so that inputs nested inside containers, such as the panel's cells, are
                // bound too.
                if (ctr.HasChildren)
                {
                    SetDataSource(ctr.Controls);
                }
            }
        }

        /// <summary>
        /// 获取组件输入值
        /// </summary>
        /// <param name="ctc"></param>
        private void getControlValues(Control.ControlCollection ctc, ref System.Collections.Hashtable htVal)
        {
            IControl ctl;
            foreach (Control ctr in ctc)
            {
                ctl = ctr as IControl;
                if (ctl != null)
                {
                    // Keyed by FieldName; Hashtable.Add throws if two inputs share a field name or
                    // a FieldName is null.
                    htVal.Add(ctl.FieldName, ctl.Value);
                }
                if (ctr.HasChildren)
                {
                    getControlValues(ctr.Controls, ref htVal);
                }
            }
        }

        /// <summary>
        /// Returns a new map from field name to current Value for every IControl at any depth under
        /// this control.
        /// </summary>
        public System.Collections.Hashtable getControlValues()
        {
            System.Collections.Hashtable htVal = new System.Collections.Hashtable();
            getControlValues(this.Controls, ref htVal);
            return htVal;
        }
        #endregion

        #region 控件事件响应
        private void EditControl_Load(object sender, EventArgs e)
        {
            // The panel is first built when the control loads, from whatever EidtFields holds at
            // that moment.
            InitPanel();
        }

        private void dropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void BindSelectItemChange(FieldInfo fieldInfo)
        {
            string ctlName = EDIT_CONTROL_NAME_PREFIX + fieldInfo.FieldName;
            Control[] ctl = this.Controls.Find(ctlName, true);
            if (ctl.Length > 0)
            { 
            }
        }

        /// <summary>
        /// 按钮点击事件响应器
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private void ButtonClick(object obj, EventArgs args)
        {
            Control btn = obj as Control;
            // Only the names btnCancel and btnSave raise an event; any other name is ignored.
            switch (btn.Name)
            {
                case "btnCancel":
                    Core_OnCancel();
                    break;
                case "btnSave":
                    Core_OnSaveData();
                    break;
            }
        }
        #endregion

        #region 公共函数


        /// <summary>
        /// 设置控件的公共属性值
        /// </summary>
        /// <param name="Ctls">控件的集合</param>
        /// <param name="PropertyName">控件公共属性名称</param>
        /// <param name="val">设置值</param>
        private void SetCtlsProperty(Type type, Control.ControlCollection Ctls, string PropertyName, object val)
        {
            foreach (Control ctl in Ctls)
            {
                // The type must match exactly, so subclasses of the given type are not changed.
                // Children are searched whether or not their parent matched.
                if (ctl.GetType() == type)
                {
                    PropertyInfo pif = ctl.GetType().GetProperty(PropertyName);
                    // A control whose type lacks the property is skipped.
                    if (pif != null)
                    {
                        ctl.GetType().GetProperty(PropertyName).SetValue(ctl, val, null);
                    }
                }
                if (ctl.HasChildren)
                {
                    SetCtlsProperty(type, ctl.Controls, PropertyName, val);
                }
            }
        }

        private void SetCtlProperty(string ctlName, string PropertyName, object val)
        {
            // Searches all descendants and changes only the first control with that name; if none
            // exists, nothing happens.
            Control[] ctls = this.Controls.Find(ctlName, true);
            if (ctls.Length > 0)
            {
                Control ctl = ctls[0];
                PropertyInfo pif = ctl.GetType().GetProperty(PropertyName);
                if (pif != null)
                {
                    ctl.GetType().GetProperty(PropertyName).SetValue(ctl, val, null);
                }
            }

        }



        /// <summary>
        /// 根据编辑字段初始化面板中的控件
        /// </summary>
        private void InitPanel()
        {
            #region 代码

            // Goes backward because disposing a child removes it from mainPanel.Controls.
            for (int i = mainPanel.Controls.Count - 1; i >= 0; i--) mainPanel.Controls[i].Dispose();
            mainPanel.Controls.Clear();
          
            // With a null or empty field array, the panel is left empty, with no buttons, and its
            // previous styles are kept.
            if (EidtFields == null) return;

            FieldInfo[] fields = EidtFields;
            if (fields.Length <= 0) return;

            mainPanel.ColumnStyles.Clear();
            mainPanel.RowStyles.Clear();
            mainPanel.CellBorderStyle = PanelBorderStyle;

            // The row count is the number of fields divided by RowControls, rounded up: 5 fields
            // at 2 per row gives 2 + 1 = 3 rows.
            if (fields.Length % RowControls == 0)
            {
                mainPanel.RowCount = fields.Length / RowControls;
            }
            else
            { mainPanel.RowCount = fields.Length / RowControls + 1; }
            // Each group is a label column plus an input column, and every column is sized to its
            // content.
            mainPanel.ColumnCount = RowControls * 2;

            for (var i = 0; i < mainPanel.ColumnCount; i++)
            {
                System.Windows.Forms.ColumnStyle cls = new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize);
                mainPanel.ColumnStyles.Add(cls);
            }

            //添加控件
            int k = 0;
            // k counts the columns already used in the current row before this field's label; it
            // returns to 0 whenever a field closes the row.
            for (var i = 0; i < fields.Length; i++)
            {
                FieldInfo fif = fields[i];

                // A label is made for every field, but it is added to the panel only when
                // CreateControl returns an input.
                Label lbView = CreateControl(typeof(Label), "") as Label;
                lbView.AutoSize = true;
                lbView.TextAlign = ContentAlignment.MiddleLeft;
                lbView.Text = fif.ViewName + ":";
                lbView.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                lbView.Margin = new Padding(0, 5, 0, 0);

                Control ctl = CreateControl(fif);
                if (ctl != null)
                {

                    mainPanel.Controls.Add(lbView);

                    int nextOffSet = i + 1;

                    bool hasNext = nextOffSet < fields.Length;
                    mainPanel.Controls.Add(ctl);
                    // A ColumnSpan of 0 means one column. A span wider than the grid is cut to
                    // ColumnCount - 1, so the label still fits.
                    int blockNum = fif.ColumnSpan == 0 ? 1 : fif.ColumnSpan;
                    blockNum = blockNum > mainPanel.ColumnCount ? (mainPanel.ColumnCount - 1) : blockNum;
                    bool isBlock = true;
                    // The row closes after this field when the next field's label plus input (its
                    // span + 1, or 2 by default) does not fit in the columns left. With 4 columns
                    // and default spans, field 0 has k = 0 and 4 - 0 - 2 = 2, which is not < 2, so
                    // the row stays open and k becomes 2. Field 1 then has 4 - 2 - 2 = 0 < 2, so
                    // it closes the row.
                    if (hasNext)
                    {
                        int curBlockNum = blockNum + 1;
                        int nextBlockNum = fields[nextOffSet].ColumnSpan == 0 ? 2 : fields[nextOffSet].ColumnSpan + 1;
                        isBlock = (mainPanel.ColumnCount - k - curBlockNum) < nextBlockNum;
                    }

                    if (isBlock)
                    {
                        // A closing input stretches over the rest of the row; in the example above
                        // that is 4 - 2 - 1 = 1 column. The last field always closes its row,
                        // because hasNext is false.
                        mainPanel.SetColumnSpan(ctl, mainPanel.ColumnCount - k - 1);
                        k = 0;
                    }
                    else
                    {
                        // Advances past the input's span and its label column.
                        k = k + blockNum + 1;
                        if (fif.ColumnSpan > 0)
                        {
                            mainPanel.SetColumnSpan(ctl, blockNum);
                        }
                        else
                        {
                            mainPanel.Controls.Add(ctl);
                        }
                    }
                }
            }

            // Buttons share one auto-sized flow panel anchored to the right. It is added only if
            // it holds at least one button, and then it spans every column.
            FlowLayoutPanel flp = CreateControl(typeof(FlowLayoutPanel), "") as FlowLayoutPanel;
            flp.AutoSize = true;
            flp.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            if (this.SaveButtonVisible)
            {
                Control btnSave = this.CreateButton( "btnSave", this.SaveButtonText);
                flp.Controls.Add(btnSave);
            }
            if (this.CancelButtonVisible)
            {
                Control btnCancel = this.CreateButton("btnCancel", this.CancelButtonText);
                flp.Controls.Add(btnCancel);
            }

            if (flp.Controls.Count > 0)
            {
                mainPanel.Controls.Add(flp);
                mainPanel.SetColumnSpan(flp, mainPanel.ColumnCount);
            }


            // Adds one auto-size row style per row counted above; the previous build's styles were
            // cleared at the start.
            for (var i = 0; i < mainPanel.RowCount; i++)
            {
                mainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize, 30F));
            }

            #endregion
            this.Refresh();

        }
        #endregion

        /// <summary>
        /// 根据新的控件定义重新初始化编辑控件
        /// </summary>
        public void ReLoadUI()
        {
            // Rebuilds the panel from the current EidtFields and stored property values. Call it
            // after changing the fields, RowControls or button visibility.
            InitPanel();
        }
    }

}
