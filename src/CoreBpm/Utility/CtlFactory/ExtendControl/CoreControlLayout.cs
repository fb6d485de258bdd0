/*
 * Builds the input form for an insert, update or search panel from a set of field definitions.
 * Each InitPanel overload converts the fields to FieldInfo and asks CreateControl for one input
 * per field. It then records each label and input in two dictionaries keyed by the original field
 * object, and CreateControl also logs each input's name on the element for that panel type. The
 * runtime overload arranges the label and input pairs in a TableLayoutPanel grid and sets
 * ContentHeight. The designer overload takes an IDesignerHost, creates named labels through a
 * host-bound factory and registers validation rules through the root FrmPopup's coreBind.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using CoreBpmUtility;
using CoreBpmUtility.ExtendControl;
using System.Drawing;
using System.Linq;
using System.ComponentModel.Design;
using CoreBpmUtility.FmTemplate;
using CoreBpm.Utility.FmTemplate;
using CoreBpm.Utility.Control;
using CoreBpm.Utility.CoreDocument;

namespace CoreBpm.Utility.CtlFactory.ExtendControl
{
    using Control = System.Windows.Forms.Control;

    public class CoreControlLayout
    {
        private TableLayoutPanel mainPanel;
        /// <summary>
        /// Number of label and input pairs per grid row; the grid gets twice this many columns. It
        /// must be at least 1, because the runtime InitPanel divides by it.
        /// </summary>
        private int _RowControls = 1;
        /// <summary>
        /// Control factory: the constructor sets a plain one, and the designer overload of
        /// InitPanel replaces it with one built from the host.
        /// </summary>
        private CreateControl ctlFac;
        /// <summary>
        /// Set only by the designer overload of InitPanel; DesignerHost returns null before that.
        /// </summary>
        private IDesignerHost _Host;
        /// <summary>
        /// Each element collects the names of inputs created for its panel type, and the lists keep
        /// growing across InitPanel calls on one instance.
        /// </summary>
        public QueryElement queryElement = new QueryElement();
        public InsertElement insertElement = new InsertElement();
        public UpdateElement updateElement = new UpdateElement();
        /// <summary>
        /// Default input width in pixels; DateTimeControl and NumericControl inputs are then
        /// overridden to fixed widths of 245 and 176.
        /// </summary>
        private int _ctlWidth = 396;
        /// <summary>
        /// Set only by the runtime InitPanel, at 26 pixels per grid row.
        /// </summary>
        private int _contentHeight;
        /// <summary>
        /// Both maps are keyed by the AddField, EditField or QueryField object itself and are never
        /// cleared, so Dictionary.Add throws ArgumentException if the same field object is laid out
        /// twice on one instance.
        /// </summary>
        private Dictionary<Object, Control> _Field_LabelCtl = new Dictionary<Object, Control>();
        private Dictionary<Object, Control> _Field_InputCtl = new Dictionary<Object, Control>();

        public CoreControlLayout()
        {
            ctlFac = new CreateControl();
        }

        public IDesignerHost DesignerHost
        {
            get { return _Host; }
        }

        public int RowControls
        {
            get
            {
                return _RowControls;
            }
            set
            {
                _RowControls = value;
            }
        }

        public int ctlWidth
        {
            get
            {
                return _ctlWidth;
            }
            set
            {
                _ctlWidth = value;
            }
        }


        public int ContentHeight
        {
            get
            {
                return this._contentHeight;
            }
        }

        /// <summary>
        /// 字段和Lalbel集合
        /// </summary>
        public Dictionary<Object, Control> Field_LabelControl
        {
            get
            {
                return _Field_LabelCtl;
            }
        }

        /// <summary>
        /// 字段和输入控件集合
        /// </summary>
        public Dictionary<Object, Control> Field_InputControl
        {
            get
            {
                return _Field_InputCtl;
            }
        }

        /// <summary>
        /// 初始加载布局
        /// </summary>
        /// <param name="ptype"></param>
        /// <param name="objFields"></param>
        /// <param name="keyWordDbField"></param>
        public void InitPanel(PanelType ptype, Object objFields, List<DBField> keyWordDbField)
        {
            mainPanel = new TableLayoutPanel();
            CoreBpmUtility.ExtendControl.FieldInfo[] fields = null;
            AddField[] aFields =null;
            EditField[] eFields = null;
            QueryField[] qFields = null;

            List<FieldInfo> fieldList = new List<FieldInfo>();

            if (ptype == PanelType.InsertPanel)
            {

                // objFields must be an array of the type matching ptype; any other type gives null
                // and the foreach throws.
                aFields = objFields as AddField[];
                foreach (AddField f in aFields)
                {
                    FieldInfo tInfo = DBFieldConvert.FieldConvert(f);
                    fieldList.Add(tInfo);
                }
            }
            else if (ptype == PanelType.UpdatePanel)
            {
                eFields = objFields as EditField[];


                foreach (EditField efield in eFields)
                {
                    FieldInfo tInfo = DBFieldConvert.FieldConvert(efield);
                    // Case-insensitive name match against the key fields, so an edit field named
                    // "id" matches a key named "ID" and is marked disabled.
                    var result = keyWordDbField.Where(t => t.NAME.ToUpper() == efield.NAME.ToUpper()).Count();
                    if (result > 0)
                    {
                        tInfo.Enabled = false;
                    }
                    fieldList.Add(tInfo);
                }
            }
            else if (ptype == PanelType.SearchPanel)
            {
                qFields = objFields as QueryField[];
                foreach (QueryField f in qFields)
                {
                    FieldInfo tInfo = DBFieldConvert.FieldConvert(f);
                    fieldList.Add(tInfo);
                }
            }
            fields = fieldList.ToArray();
            // With no fields nothing is laid out and ContentHeight keeps its previous value.
            if (fields.Length <= 0)
                return;

            // The first row count is the ceiling of fields over RowControls, so 5 fields at 2 per
            // row give 3. It is replaced by the rows actually used after the loop.
            if (fields.Length % RowControls ==0)
            {
                mainPanel.RowCount = fields.Length / RowControls;
             }
            else
            {
                mainPanel.RowCount = fields.Length / RowControls +1;
            }
            // Each pair uses one label column and at least one input column.
            mainPanel.ColumnCount = RowControls * 2;

            // xColsControl is the cell column where the next control goes, xRowControl is the
            // current row, and xCol is the number of grid columns this row has already used,
            // counting a label plus its input span.
            int xColsControl = 0;
            int xRowControl = 0;
            int xCol = 0;

            for (int i = 0; i < fields.Length; i++)
            {
                FieldInfo field = fields[i];

                Label label = new Label();
                label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                label.Text = field.ViewName + ":";
                // The label is anchored top-right so its text sits against the input in the next
                // column.
                label.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                label.Size = new Size(65, 23);
                label.Margin = new Padding(5, 3, 0, 0);

                Control ctl = null;
                // i indexes fields and the typed array alike, because fieldList was filled in the
                // same order. Entries are added to the maps even when the factory returns null, so
                // an input value can be null.
                if (ptype == PanelType.InsertPanel)
                {
                    ctl = CreateControl(field, aFields[i], ptype);
                    _Field_LabelCtl.Add(aFields[i], label);
                    _Field_InputCtl.Add(aFields[i], ctl);                 
                }
                else if (ptype == PanelType.UpdatePanel)
                {
                    ctl = CreateControl(field, eFields[i], ptype);
                    _Field_LabelCtl.Add(eFields[i], label);
                    _Field_InputCtl.Add(eFields[i], ctl);
                }
                else if (ptype == PanelType.SearchPanel)
                {
                    ctl = CreateControl(field, qFields[i], ptype);
                    _Field_LabelCtl.Add(qFields[i], label);
                    _Field_InputCtl.Add(qFields[i], ctl);
                }

                // A field with no created input gets no cell, and its label is not placed either.
                if (ctl != null)
                {
                    mainPanel.Controls.Add(label, xColsControl, xRowControl);
                    xColsControl++;
                    ctl.Width = ctlWidth;
                    // Type names are compared as strings, so only classes named exactly
                    // DateTimeControl or NumericControl get the fixed widths.
                    if (ctl.GetType().Name == "DateTimeControl")
                    {
                        ctl.Width = 245;
                    }
                    if (ctl.GetType().Name == "NumericControl")
                    {
                        ctl.Width = 176;
                    }
                    int next = i + 1;
                     bool hasNext= next < fields.Length;
                     // A ColumnSpan of 0 means one input column, and a span wider than the grid is
                     // cut to ColumnCount - 1.
                     int ctlSpan = field.ColumnSpan == 0 ? 1 : field.ColumnSpan;
                     ctlSpan = ctlSpan > mainPanel.ColumnCount?mainPanel.ColumnCount-1:ctlSpan;

                     // The last field always ends its row because hasNext is false, so the final
                     // row is counted.
                     bool endsRow = true;
                    if (hasNext)
                    {
                        // Checks whether the next pair, its label plus its span (2 columns by
                        // default), fits in the columns left after this pair. With RowControls 2
                        // (4 columns) and both spans 0, the first field gives 4 - 0 - 2 = 2, not
                        // below 2, so the row goes on. The second field gives 4 - 2 - 2 = 0, below
                        // 2, so the row ends.
                        int leftColumns = ctlSpan+1;
                        int rightColumns = fields[next].ColumnSpan == 0 ? 2 : fields[next].ColumnSpan + 1;
                        endsRow = mainPanel.ColumnCount - xCol - leftColumns <rightColumns;
                    }

                    if (endsRow)
                    {
                        // A row-ending input stretches over every remaining column: a span of 4 -
                        // 2 - 1 = 1 for the second pair above, or 3 for a lone pair in 4 columns.
                        mainPanel.Controls.Add(ctl, xColsControl, xRowControl);
                        mainPanel.SetColumnSpan(ctl, mainPanel.ColumnCount - xCol-1);
                      
                        xRowControl++;
                        xColsControl = 0;
                        xCol = 0;
                    }
                    else
                    {
                        // An input with an explicit ColumnSpan ends the row even if more would
                        // fit, and it spans xCol columns. For example, span 2 in a 6-column grid
                        // gives xCol 3 and a span of 3 starting at column 1.
                        xCol += ctlSpan+1;
                        if (field.ColumnSpan > 0)
                        {
                            mainPanel.Controls.Add(ctl, xColsControl, xRowControl);
                            mainPanel.SetColumnSpan(ctl, xCol);
                            xRowControl++;
                            xColsControl = 0;
                            xCol = 0;
                        }
                        else
                        {

                            // A default-span input takes one cell, and the next label goes in the
                            // following column of the same row.
                            mainPanel.Controls.Add(ctl, xColsControl, xRowControl);
                            mainPanel.SetColumnSpan(ctl,1);
                            xColsControl++;
                        }
                    }
                }
            }
            // The count of rows actually used replaces the estimate, which can differ when
            // explicit spans end rows early.
            mainPanel.RowCount = xRowControl;
            int rowCount = mainPanel.RowCount;
            // AutoSize styles let each row and column fit its content.
            for (int i = 0; i < mainPanel.RowCount; i++)
            {
                mainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            }
            for (int i = 0; i < mainPanel.ColumnCount; i++)
            {
                mainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            }

            // A fixed 26 pixels per row, so 3 rows give 78.
            _contentHeight = 26 * rowCount;
        }

        /// <summary>
        /// 设计时加载布局
        /// </summary>
        /// <param name="ptype"></param>
        /// <param name="objFields"></param>
        /// <param name="keyWordDbField"></param>
        /// <param name="Host"></param>
        public void InitPanel(PanelType ptype, Object objFields, List<DBField> keyWordDbField, IDesignerHost Host)
        {
            // Keeps the host for DesignerHost and gives it to the factory that creates every
            // control below.
            _Host = Host;
            ctlFac = new CreateControl(_Host);
            mainPanel = new TableLayoutPanel();
            CoreBpmUtility.ExtendControl.FieldInfo[] fields = null;
            AddField[] aFields = null;
            EditField[] eFields = null;
            QueryField[] qFields = null;

            List<FieldInfo> allFields = new List<FieldInfo>();

            if (ptype == PanelType.InsertPanel)
            {
                aFields = objFields as AddField[];
                foreach (AddField addField in aFields)
                {
                    FieldInfo tInfo = DBFieldConvert.FieldConvert(addField);
                    // In design mode a field is disabled when it is hidden, and key fields are not
                    // checked.
                    tInfo.Enabled = !addField.IsHidden;
                    allFields.Add(tInfo);
                }
            }
            else if (ptype == PanelType.UpdatePanel)
            {
                eFields = objFields as EditField[];
                foreach (EditField efield in eFields)
                {
                    FieldInfo tInfo = DBFieldConvert.FieldConvert(efield);
                    tInfo.Enabled = !efield.IsHidden;
                    allFields.Add(tInfo);
                }
            }
            else if (ptype == PanelType.SearchPanel)
            {
                qFields = objFields as QueryField[];

                foreach (QueryField qfield in qFields)
                {
                    FieldInfo tInfo = DBFieldConvert.FieldConvert(qfield);
                    tInfo.Enabled = !qfield.IsHidden;
                    allFields.Add(tInfo);
                }
            }
            fields = allFields.ToArray();
            // With no fields the method returns before reading the host's root component.
            if (fields.Length <= 0)
                return;
            // 设置字段控件值设置校验规则
            FrmPopup pp= _Host.RootComponent as FrmPopup;
            // For insert and update panels the designed root must be a FrmPopup, because
            // validation rules are registered on pp.coreBind.
            NameCreation ncr = new NameCreation();
            for (int i = 0; i < fields.Length; i++)
            {
                FieldInfo field = fields[i];
                // The label name comes from NameCreation over the host container and the field
                // name, and that name is passed to the factory that makes the label.
                string ctlname = ncr.CreateName(Host.Container, typeof(Label), field.FieldName);
                Label label= ctlFac.CreateCtl(typeof(Label), ctlname) as Label;
                label.Size = new Size(65, 23);
                label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                label.BringToFront();
                label.Text = field.ViewName + ":";
                label.Margin = new Padding(5, 3, 0, 0);
                label.Padding = new Padding(0, 3, 0, 3);

                Control ctl = null;
                // Unlike the runtime overload, the maps get entries only when an input was
                // created.
                if (ptype == PanelType.InsertPanel)
                {
                    ctl = CreateControl(field, aFields[i], ptype);
                    if (ctl != null)
                    {
                        _Field_LabelCtl.Add(aFields[i], label);
                        _Field_InputCtl.Add(aFields[i], ctl);

                        // DateTime inputs get no rules. Other inputs get an Empty rule when
                        // NULLABLE is "N" in any case, and a MaxLength rule when DATA_LEN is set,
                        // so DATA_LEN "50" gives a limit of 50.
                        if (field.FieldType != FieldType.DateTime)
                        {
                            Verification verification = new Verification();
                            if (aFields[i].NULLABLE.ToUpper()=="N")
                            {
                                 VerifyRule verifyRule = new VerifyRule();
                                 verifyRule.ruleType = RuleType.Empty;
                                 verifyRule.errorMessage = "请输入非空值。";
                                 verification.verifyRules.Add(verifyRule);
                                
                            }

                            if (!string.IsNullOrEmpty(aFields[i].DATA_LEN))
                            {
                                int length = 20;
                                // If DATA_LEN is not an integer, such as precision with scale, the
                                // limit stays at 20.
                                if (!int.TryParse(aFields[i].DATA_LEN,out length)) length = 20;
                                VerifyRule verifyRule = new VerifyRule();
                                verifyRule.ruleType = RuleType.MaxLength;
                                verifyRule.Maxlength = length;
                                verifyRule.errorMessage = string.Format("最大长度限制在{0}。", length);
                                verification.verifyRules.Add(verifyRule);
                            }
                            // The Verification is registered even when it holds no rules.
                            pp.coreBind.SetVerification(ctl, verification);
                        }

                       
                        ctl.Width = ctlWidth;
                        if (ctl.GetType().Name == "DateTimeControl")
                        {
                            ctl.Width = 245;
                        }
                        if (ctl.GetType().Name == "NumericControl")
                        {
                            ctl.Width = 176;
                        }
                      

                    }
                }
                else if (ptype == PanelType.UpdatePanel)
                {
                    ctl = CreateControl(field, eFields[i], ptype);
                    if (ctl != null)
                    {
                        _Field_LabelCtl.Add(eFields[i], label);
                        _Field_InputCtl.Add(eFields[i], ctl);
                        
                         ctl.Width = ctlWidth;
                        // The same rules as for insert fields; here the width is set before the
                        // rules, and the type-specific widths below still override it.
                        if (field.FieldType != FieldType.DateTime)
                        {
                            Verification verification = new Verification();
                            if (eFields[i].NULLABLE.ToUpper() == "N")
                            {
                                VerifyRule verifyRule = new VerifyRule();
                                verifyRule.ruleType = RuleType.Empty;
                                verifyRule.errorMessage = "请输入非空值。";
                                verification.verifyRules.Add(verifyRule);

                            }

                            if (!string.IsNullOrEmpty(eFields[i].DATA_LEN))
                            {
                                int length = 20;
                                if (!int.TryParse(eFields[i].DATA_LEN, out length)) length = 20;
                                VerifyRule verifyRule = new VerifyRule();
                                verifyRule.ruleType = RuleType.MaxLength;
                                verifyRule.Maxlength = length;
                                verifyRule.errorMessage = string.Format("最大长度限制在{0}。", length);
                                verification.verifyRules.Add(verifyRule);
                            }
                            pp.coreBind.SetVerification(ctl, verification);
                        }

                        if (ctl.GetType().Name == "DateTimeControl")
                        {
                            ctl.Width = 245;
                        }
                        if (ctl.GetType().Name == "NumericControl")
                        {
                            ctl.Width = 176;
                        }
                    }

                }
                else if (ptype == PanelType.SearchPanel)
                {
                    // Search inputs get no validation rules.
                    ctl = CreateControl(field, qFields[i], ptype);
                    if (ctl != null)
                    {
                        _Field_LabelCtl.Add(qFields[i], label);
                        _Field_InputCtl.Add(qFields[i], ctl);
                        ctl.Width = ctlWidth;
                        if (ctl.GetType().Name == "DateTimeControl")
                        {
                            ctl.Width = 245;
                        }
                        if (ctl.GetType().Name == "NumericControl")
                        {
                            ctl.Width = 176;
                        }
                    }
                }
               
            }
        }

        /// <summary>
        /// 创建控件
        /// </summary>
        /// <param name="fieldInfo">字段信息</param>
        /// <param name="dbField">属性</param>
        /// <returns></returns>
        Control CreateControl(FieldInfo fieldInfo, Object dbField, PanelType ptype)
        {
            // Delegates to the factory and records the created control's name on the element for
            // ptype; any type other than Insert or Update goes to queryElement. A null control is
            // returned without recording a name.
            Control ctl;
            if (ptype == PanelType.InsertPanel)
            {
                ctl = ctlFac.CreateCtl(fieldInfo, dbField, ptype);
                if (ctl != null) insertElement.InputsName.Add(ctl.Name);
                return ctl;
            }
            else if (ptype == PanelType.UpdatePanel)
            {
                ctl = ctlFac.CreateCtl(fieldInfo, dbField, ptype);
                if (ctl != null) updateElement.InputsName.Add(ctl.Name);
                return ctl;
            }
            else
            {
                ctl = ctlFac.CreateCtl(fieldInfo, dbField, ptype);
                if (ctl != null) queryElement.InputNames.Add(ctl.Name);
                return ctl;
            }
            
        }
    }
}
