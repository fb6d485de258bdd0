/*
 * Defines the serializable data model for a view template's configuration. The root Configuration
 * object holds per-area hashtables, table and area relations, and menu entries. Field classes
 * describe the columns of the grid, query, edit and add areas: they share the BaseField columns
 * and add their own, and each column property is tagged with GridCellAttr, which gives a Chinese
 * caption, an English name and an index for reflection-driven layout. Each area class derives from
 * AreaBase and owns a list of its own field type. No methods act on the data, so all behavior
 * lives in the code that fills and reads these objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;

namespace CoreBpm.Utility
{
    /// <summary>
    /// 名称：配置信息类
    /// 功能：将模板的配置信息自定义类传到主界面，然后进行类型的读取，完成动态类型的转换
    /// </summary>
    [Serializable]
    public class Configuration
    {
        /// <summary>
        /// Every collection property starts as a new empty instance here, so a freshly built
        /// Configuration can be filled straight away; the public setters can still replace any of
        /// them, including with null.
        /// </summary>
        public Configuration()
        {
            // The four Hashtables are untyped, so their keys and values are plain objects and any
            // reader must cast to whatever type the writer stored.
            this.GridTable=new System.Collections.Hashtable();
            this.QueryInfos=new System.Collections.Hashtable();
            this.EditInfos=new System.Collections.Hashtable();
            this.AddInfos=new System.Collections.Hashtable();
            // The typed lists also start empty, so iterating them on a new object yields nothing
            // instead of throwing.
            this.TableRelationInfos=new List<TableRelation>();
            this.AreaRelationInfos=new List<AreaRelation>();
            this.MenuInfos=new List<MenuInfo>();
        }

        public Hashtable GridTable { get; set; }
        public Hashtable QueryInfos { get; set; }
        public Hashtable EditInfos { get; set; }
        public Hashtable AddInfos { get; set; }
        public List<TableRelation> TableRelationInfos { get; set; }
        public List<AreaRelation> AreaRelationInfos { get; set; }
        public List<MenuInfo> MenuInfos { get; set; }
        /// <summary>
        /// These string settings get no default and stay null until set; TabControlNum holds text,
        /// so any numeric use requires parsing.
        /// </summary>
        public string ViewNameCn { get; set; }
        public string ViewNameEn { get; set; }
        public string TemplateName { get; set; }
        public TemplateType TemplateInfo { get; set; }
        public string Statu { get; set; }
        public string TabControlNum { get; set; }
    }            

    /// <summary>
    /// 名称：共享区域基础类
    /// 功能：因为三个区域共有属性不可能完全相同，所以有一些共同的属性，所以进行了以下区域的划分
    /// </summary>
    [Serializable]
    public class BaseField
    {
        /// <summary>
        /// 主键
        /// </summary>
        [GridCellAttr("主键", "IDX", 0)]
        public string PKEY { get; set; }
        /// <summary>
        /// 排序号
        /// </summary>
        [GridCellAttr("排序", "IDX", 0)]
        public string IDX { get; set; }
        /// <summary>
        /// 字段名
        /// </summary>
        [GridCellAttr("名称", "IDX", 1)]
        public string NAME { get; set; }
        /// <summary>
        /// 数据类型
        /// </summary>
        [GridCellAttr("类型", "IDX", 2)]
        public string DATA_TYPE { get; set; }
        /// <summary>
        /// 表备注
        /// </summary>
        [GridCellAttr("说明", "IDX", 3)]
        public string TEXT { get; set; }
        /// <summary>
        /// 数据长度
        /// </summary>
        [GridCellAttr("数据长度", "IDX", 5)]
        public string DATA_LEN { get; set; }
        /// <summary>
        /// 小数点后位数
        /// </summary>
        [GridCellAttr("数据精度", "IDX", 6)]
        public string DATA_SCALE { get; set; }
        /// <summary>
        /// 可为空
        /// </summary>
        [GridCellAttr("是否为空", "IDX", 7)]
        public string NULLABLE { get; set; }
       
    }

    /// <summary>
    /// 区划基础类
    /// </summary>
    [Serializable]
    public class AreaBase
    {
        /// <summary>
        /// 区域的中文名
        /// </summary>
        [GridCellAttr("区域中文名", "IDX", 0)]
        public string Name { get; set; }
        /// <summary>
        /// 区域的英文名
        /// </summary>
        [GridCellAttr("区域英文名", "IDX", 1)]
        public string Text { get; set; }
        /// <summary>
        /// 区域标识
        /// </summary>
        public string AreaName { get; set; }
        /// <summary>
        ///  编辑模式
        /// </summary>
        public EditMode EditAppMode { get; set; }
        /// <summary>
        /// 所在的Tabcontrol
        /// </summary>
        [GridCellAttr("所在Tab控件", "IDX", 10)]
        string _tabcontrol = "-1";
        /// <summary>
        /// TabControl reads and writes the backing field, which starts at "-1", so an area whose
        /// tab was never set reports "-1" rather than null; changing that initializer changes what
        /// unset areas report.
        /// </summary>
        public string TabControl
        {
            get
            {
                return _tabcontrol;
            }
            set
            {
                _tabcontrol = value;
            }
        }
       
    }

    /// <summary>
    /// 表格信息类
    /// </summary>
    [Serializable]
    public class DBField : BaseField
    {
        /// <summary>
        /// 是否隐藏
        /// </summary>
        [GridCellAttr("是否隐藏", "IsHidden", 8)]
        public bool IsHidden { get; set; }
        /// <summary>
        /// 是否为主键
        /// </summary>
        [GridCellAttr("是否主键", "ISPrimarayKey", 9)]
        public bool IsPrimarayKey { get; set; }

        /// <summary>
        /// 控件类型
        /// </summary>
        [GridCellAttr("控件类型", "ControType", 10)]
        public string ControlType { get; set; }
        /// <summary>
        /// 数据源ID
        /// </summary>
        [GridCellAttr("数据源ID", "DataSourceID", 11)]
        public string DataSourceID { get; set; }
        /// <summary>
        /// 数据源类型
        /// </summary>
        [GridCellAttr("数据源类型", "DataSourceType", 12)]
        public string DataSourceType { get; set; }
    }

    /// <summary>
    /// 编辑的字段
    /// </summary>
    [Serializable]
    public class EditField : BaseField
    {
        /// <summary>
        /// 显示类型，文本框1，下拉框3， 日期2
        /// </summary>
        [GridCellAttr("控件类型", "ControlType", 8)]
        public string ControlType { get; set; }
        /// <summary>
        /// 默认值
        /// </summary>
        [GridCellAttr("默认值", "Default", 9)]
        public string Default { get; set; }
        /// <summary>
        /// 验证，暂时只做必填项验证
        /// </summary>
        [GridCellAttr("验证", "Validation", 10)]
        public string Validation { get; set; }
        /// <summary>
        /// 数据源ID
        /// </summary>
        [GridCellAttr("数据源ID", "DataSourceID", 11)]
        public string DataSourceID { get; set; }
        /// <summary>
        /// 数据源类型
        /// </summary>
        [GridCellAttr("数据源类型", "DataSourceType", 12)]
        public string DataSourceType { get; set; }
        /// <summary>
        /// IsHidden is declared in each field subclass rather than in BaseField, so code holding
        /// only a BaseField reference cannot read it.
        /// </summary>
        [GridCellAttr("是否隐藏", "IsHidden", 8)]
        public bool IsHidden { get; set; }
    }
    /// <summary>
    /// 添加的字段
    /// </summary>
    [Serializable]
    public class AddField : BaseField
    {
        /// <summary>
        /// 显示类型，文本框1，下拉框3， 日期2
        /// </summary>
        [GridCellAttr("控件类型", "ControlType", 8)]
        public string ControlType { get; set; }
        /// <summary>
        /// 默认值
        /// </summary>
        [GridCellAttr("默认值", "Default", 9)]
        public string Default { get; set; }
        /// <summary>
        /// 验证，暂时只做必填项验证
        /// </summary>
        [GridCellAttr("验证", "Validation", 10)]
        public string Validation { get; set; }
        /// <summary>
        /// 数据源ID
        /// </summary>
        [GridCellAttr("数据源ID", "DataSourceID", 11)]
        public string DataSourceID { get; set; }
        /// <summary>
        /// 数据源类型
        /// </summary>
        [GridCellAttr("数据源类型", "DataSourceType", 12)]
        public string DataSourceType { get; set; }
        /// <summary>
        /// As in EditField, the flag is per subclass, and an AddField that is never hidden
        /// explicitly reads false.
        /// </summary>
        [GridCellAttr("是否隐藏", "IsHidden", 8)]
        public bool IsHidden { get; set; }
    }
    /// <summary>
    /// 查询的字段
    /// </summary>
    [Serializable]
    public class QueryField :BaseField
    {
        /// <summary>
        /// 显示类型，文本框1，下拉框3， 日期2
        /// </summary>
        [GridCellAttr("控件类型", "ControlType", 8)]
        public string ControlType { get; set; }
        /// <summary>
        /// 默认值
        /// </summary>
        [GridCellAttr("默认值", "Default", 9)]
        public string Default { get; set; }
        /// <summary>
        /// 验证，暂时只做必填项验证
        /// </summary>
        [GridCellAttr("验证", "Validation", 10)]
        public string Validation { get; set; }
        /// <summary>
        /// 数据源ID
        /// </summary>
        [GridCellAttr("数据源ID", "DataSourceID", 11)]
        public string DataSourceID { get; set; }
        /// <summary>
        /// 数据源类型
        /// </summary>
        [GridCellAttr("数据源类型", "DataSourceType", 12)]
        public string DataSourceType { get; set; }
        /// <summary>
        /// 是否快速查询字段
        /// </summary>
        [GridCellAttr("是否快速查询字段", "IsQuickQuery", 12)]
        public bool IsQuickQuery { get; set; }

        /// <summary>
        /// QueryField implements IsHidden with an explicit backing field instead of an
        /// auto-property, but it behaves the same: a plain get and set on _IsHidden.
        /// </summary>
        [GridCellAttr("是否隐藏", "IsHidden", 8)]
        public bool IsHidden
        {
            get
            {
                return _IsHidden;
            }
            set
            {
                _IsHidden = value;
            }
        }
        /// <summary>
        /// The false initializer equals the default for bool, so a new QueryField is not hidden
        /// unless a caller sets it.
        /// </summary>
        bool _IsHidden = false;
    }

    /// <summary>
    /// 名称：表格区域实体
    /// 功能：具体的表格区域类，里面有信息和菜单信息的集合
    /// </summary>
    [Serializable]
    public class GridArea : AreaBase
    {
        /// <summary>
        /// 表格区域信息集合
        /// </summary>
        public List<MenuInfo> MenuInfos;
        /// <summary>
        /// GridArea holds both its column definitions and its own menu list. MenuInfos is a public
        /// field while GridFieldInfos is a property, so reflection that enumerates only properties
        /// will see GridFieldInfos but not MenuInfos.
        /// </summary>
        public List<DBField> GridFieldInfos { get; set; }
        /// <summary>
        /// Both lists are created empty, so a new grid area can take columns and menus without a
        /// null check.
        /// </summary>
        public GridArea()
        {
            GridFieldInfos = new List<DBField>();
            MenuInfos = new List<MenuInfo>();
        }
    }
    /// <summary>
    /// 名称：查询区域
    /// </summary>
    [Serializable]
    public class QueryArea : AreaBase
    {
        /// <summary>
        /// 查询区域信息集合
        /// </summary>
        public List<QueryField> QueryFieldInfos { get; set; }
        /// <summary>
        /// Creates the query field list empty; QueryArea adds nothing else to AreaBase.
        /// </summary>
        public QueryArea()
        {
            QueryFieldInfos = new List<QueryField>();
        }
    }

    /// <summary>
    /// 名称：编辑区域
    /// </summary>
    [Serializable]
    public class EditArea : AreaBase
    {
        /// <summary>
        /// 编辑区域信息集合
        /// </summary>
        public List<EditField> EditFieldInfos { get; set; }
        /// <summary>
        /// The edit field list starts empty, mirroring QueryArea and AddArea.
        /// </summary>
        public EditArea()
        {
            EditFieldInfos = new List<EditField>();
        }
    }

    /// <summary>
    /// 名称：新增区域
    /// </summary>
    [Serializable]
    public class AddArea : AreaBase
    {
        /// <summary>
        /// 新增区域信息集合
        /// </summary>
        public List<AddField> AddFieldInfos { get; set; }
        public AddArea()
        {
            AddFieldInfos = new List<AddField>();
        }
    }
    /// <summary>
    /// 名称：菜单信息类
    /// 功能：构建菜单类型，将取得的菜单类型构建成菜单类，运行时将菜单类传到主界面然后在主界面构建菜单
    /// </summary>
    [Serializable]
    public class MenuInfosCls
    {
        /// <summary>
        /// 菜单信息集合
        /// </summary>
        public List<MenuInfo> MenuInfos { get; set; }
        /// <summary>
        /// MenuInfosCls only wraps a MenuInfo list, created empty here, so a set of menus can be
        /// passed around as one object.
        /// </summary>
        public MenuInfosCls()
        {
            MenuInfos = new List<MenuInfo>();
        }
    }

    /// <summary>
    /// 表的关系
    /// </summary>
    [Serializable]
    public class TableRelation
    {
        /// <summary>
        /// 主表
        /// </summary>
        public string Mtable { get; set; }
        /// <summary>
        /// 主表主键
        /// </summary>
        public string Wkey { get; set; }
        /// <summary>
        /// 子表
        /// </summary>
        public string Ctable { get; set; }
        /// <summary>
        /// 子表外键
        /// </summary>
        public string Ckey { get; set; }
    }
    /// <summary>
    /// 区划关系
    /// </summary>
    [Serializable]
    public class AreaRelation
    {
        /// <summary>
        /// 查询区划
        /// </summary>
        public string QueryArea { get; set; }
        /// <summary>
        /// 编辑区划
        /// </summary>
        public string EditArea { get; set; }
        /// <summary>
        /// 表格区划
        /// </summary>
        public string GridArea { get; set; }
        /// <summary>
        /// 新增区划
        /// </summary>
        public string AddArea { get; set; }
    }
    /// <summary>
    /// 菜单配置信息
    /// </summary>
    [Serializable]
    public class MenuInfo
    {
        /// <summary>
        /// SqlID starts as an empty Hashtable whose keys and values are untyped objects supplied by
        /// whoever builds the menu.
        /// </summary>
        public MenuInfo()
        {
            SqlID = new Hashtable();
        }
        /// <summary>
        /// ID
        /// </summary>
        public string ID { get; set; }
        /// <summary>
        /// 名
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string Caption { get; set; }
        /// <summary>
        /// 图标
        /// </summary>
        public Byte[] Pic { get; set; }
        /// <summary>
        /// 图片路径
        /// </summary>
        public string Image { get; set; }
        /// <summary>
        /// 按钮事件键
        /// </summary>
        public string EventKey { get; set; }
        /// <summary>
        /// 选中
        /// </summary>
        public bool Check { get; set; }
        /// <summary>
        /// 顺序号
        /// </summary>
        public string IDX { get; set; }
        /// <summary>
        /// SQL键
        /// </summary>
        public Hashtable SqlID { get; set; }
    }

    /// <summary>
    /// GridCellAttr declares no AttributeUsage of its own, so the .NET defaults apply: it may be
    /// placed on any target, at most once per member, and it is inherited. That is why it can tag
    /// the AreaBase backing field as well as properties.
    /// </summary>
    [Serializable]
    public class GridCellAttr : Attribute
    {
        /// <summary>
        /// Arguments are stored in order; for example, [GridCellAttr("排序", "IDX", 0)] on
        /// BaseField.IDX yields CnText "排序", EnName "IDX" and Index 0.
        /// </summary>
        public GridCellAttr(string CnText, string EnName, int Index)
        {
            this.CnText = CnText;
            this.EnName = EnName;
            this.Index = Index;
        }

        /// <summary>
        /// CnText holds the caption passed first, which in every use here is Chinese text.
        /// </summary>
        public string CnText { get; set; }
        /// <summary>
        /// EnName is "IDX" for every BaseField column, while the subclass columns pass a name close
        /// to their property, so EnName alone cannot tell BaseField columns apart.
        /// </summary>
        public string EnName { get; set; }
        /// <summary>
        /// Index is a plain int and nothing here enforces uniqueness; some values repeat, for
        /// instance PKEY and IDX both use 0.
        /// </summary>
        public int Index { get; set; }
    }

}
