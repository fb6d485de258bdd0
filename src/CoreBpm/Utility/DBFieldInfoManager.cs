/*
 * Keeps one Configuration object and moves it between a file, a byte array and WinForms controls.
 * Load reads an XML document whose root text is the base64 of the BinaryFormatter bytes from
 * SaveByte, and LoadByte restores those bytes through a binder that rejects types outside
 * Configuration's assembly and a short list of framework types. Save writes the same form back.
 * FormToObject and ObjcetToForm walk an object's public properties by reflection and pair each one
 * with a control named by a prefix plus the property name, recursing into the area Hashtables of a
 * Configuration. The grid helpers copy lists of field objects to and from UltraGrid rows by
 * matching property names to cell keys. Errors in the form and grid paths are shown in a
 * MessageBox instead of being thrown, so callers get back whatever was filled before the failure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using CoreBpmUtility.ExtendControl;
using System.Linq;
using System.Data;
using CoreBpm.Utility.CtlFactory;

namespace CoreBpm.Utility
{
    /// <summary>
    /// An instance owns one Configuration and the path it was loaded from. The static members work
    /// on whatever object and control they are given and never touch the instance's state.
    /// </summary>
    public class DBFieldInfoManager
    {
        /// <summary>
        /// Path used by Save. It is set by Load or by NewConfigFile. The parameterless constructor
        /// leaves it null, so an instance made that way needs the path set before Save can create a
        /// file.
        /// </summary>
        private string _ConfigFile;
        /// <summary>
        /// Writes an empty Configuration to the given path, creating the file or overwriting an
        /// existing one. It can set the private path directly because it is a member of the same
        /// class.
        /// </summary>
        public static void NewConfigFile(string configFile)
        {
            // The parameterless constructor supplies the empty Configuration that gets saved.
            DBFieldInfoManager conf = new DBFieldInfoManager();
            conf._ConfigFile = configFile;
            conf.Save();
        }
        /// <summary>
        /// Backing field that SaveByte serializes and LoadByte replaces as a whole.
        /// </summary>
        private Configuration _configuration;
        /// <summary>
        /// Exposes the same instance rather than a copy. Assigning a new Configuration here changes
        /// what the next Save or SaveByte writes.
        /// </summary>
        public Configuration _Configuration { get { return _configuration; } set { _configuration = value; } }
        /// <summary>
        /// 加载配置文件
        /// </summary>
        /// <param name="configFile"></param>
        public DBFieldInfoManager(string configFile)
        {
            // Load throws FileNotFoundException when the path does not exist, so construction
            // fails and no manager is returned.
            Load(configFile);
        }
        public DBFieldInfoManager()
        {
            // Starts with an empty Configuration and no path, so SaveByte works at once but Save
            // needs a path first.
            _configuration = new Configuration();
        }

        private void Load(string configFile)
        {
            // The path is stored before the existence check, so a later Save on this instance
            // writes back to the same file.
            _ConfigFile = configFile;
            // Gives a clear exception for a missing file before File.Open is reached.
            if (!File.Exists(_ConfigFile))
                throw new FileNotFoundException("配置文件" + _ConfigFile + "不存在。");

            // FileShare.ReadWrite lets the read succeed even while another handle has the file
            // open for writing.
            using (FileStream fs = File.Open(_ConfigFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // The file holds the SaveByte form as base64, as ControlFactory does, because the
                // area Hashtables cannot go through XmlSerializer.
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // Only the root element's text is used. Its element name is not checked, so any
                // root holding valid base64 is accepted.
                doc.Load(fs);
                // Text that is not valid base64 makes FromBase64String throw a FormatException,
                // which propagates to the caller.
                LoadByte(Convert.FromBase64String(doc.DocumentElement.InnerText));
            }
        }
        /// <summary>
        /// Writes the whole Configuration in the format that Load expects. File.Create truncates an
        /// existing file first.
        /// </summary>
        public void Save()
        {
            using (FileStream fs = File.Create(_ConfigFile))
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // Builds a single Configuration element holding the base64 of SaveByte. Load reads
                // that text back through DocumentElement.InnerText.
                doc.AppendChild(doc.CreateElement("Configuration")).InnerText = Convert.ToBase64String(SaveByte());
                doc.Save(fs);
            }
        }
        /// <summary>
        /// 保存成二进制流
        /// </summary>
        /// <returns></returns>
        public byte[] SaveByte()
        {
            // BinaryFormatter writes the full object graph reachable from _configuration, so every
            // type in that graph must be serializable. On load, each of these types must also pass
            // ConfigurationBinder.
            IFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, _configuration);
            // MemoryStream.ToArray still returns the written bytes after Close, so closing first
            // does not lose data.
            stream.Close();
            return stream.ToArray();
        }
        /// <summary>
        /// 加载二进制流
        /// </summary>
        /// <param name="bytes"></param>
        public void LoadByte(byte[] bytes)
        {
            // A new formatter is created for each call, so the binder applies only to this
            // deserialization.
            IFormatter formatter = new BinaryFormatter();
            // The binder is asked about each type named in the stream. A rejected type throws
            // SerializationException before anything is assigned.
            formatter.Binder = new ConfigurationBinder();
            Stream stream = new MemoryStream(bytes);
            // The result is assigned only after Deserialize returns. On any failure _configuration
            // keeps its previous value. A stream whose root is some other allowed type fails this
            // cast with InvalidCastException.
            _configuration = (Configuration)formatter.Deserialize(stream);
            stream.Close();
        }
        /// <summary>
        /// 只允许配置类型反序列化
        /// </summary>
        private sealed class ConfigurationBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves each assembly and type name pair from the stream. If the type cannot be
            /// loaded or is not allowed, the same SerializationException is thrown, so the stream
            /// is rejected in both cases.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Passing false means an unresolvable name returns null instead of throwing, and
                // the check below handles that null.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowed(type))
                    throw new SerializationException("不允许反序列化的类型：" + typeName);
                return type;
            }
            /// <summary>
            /// Checks the type recursively. For example, List&lt;DBField&gt; first checks DBField
            /// against Configuration's assembly, then reduces the type to List&lt;&gt; and accepts
            /// it from the list below. Dictionary&lt;string,int&gt; is rejected because
            /// Dictionary&lt;,&gt; is not listed.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                // Arrays are judged by their element type, so QueryField[] passes exactly when
                // QueryField does.
                if (type.IsArray)
                    return IsAllowed(type.GetElementType());
                // Every generic argument must pass, and then the open definition is checked.
                // Nullable<int> passes because int is primitive and Nullable<> is listed.
                if (type.IsGenericType)
                {
                    foreach (Type arg in type.GetGenericArguments())
                    {
                        if (!IsAllowed(arg))
                            return false;
                    }
                    type = type.GetGenericTypeDefinition();
                }
                // Any type defined in the same assembly as Configuration is accepted, including
                // its nested and generic definitions.
                if (type.Assembly == typeof(Configuration).Assembly)
                    return true;
                // The framework types accepted are primitives, enums from any assembly, string,
                // decimal, DateTime, Hashtable, ArrayList and the open List<> and Nullable<>
                // definitions.
                return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                    || type == typeof(DateTime) || type == typeof(Hashtable) || type == typeof(ArrayList)
                    || type == typeof(List<>) || type == typeof(Nullable<>);
            }
        }
        /// <summary>
        /// 从FORM获取赋值给对象
        /// </summary>
        /// <param name="t"></param>
        /// <param name="fm"></param>
        /// <returns></returns>
        public static T FormToObject<T>(T t, System.Windows.Forms.Control fm)
        {
            // Properties come from the runtime type of t rather than T. This call sits outside the
            // try, so a null t throws to the caller instead of showing a message.
            PropertyInfo[] properties = t.GetType().GetProperties();
            // Any exception below stops the whole walk. It is reported by the catch, and t is
            // returned with the properties filled so far.
            try
            {
                foreach (PropertyInfo p in properties)
                {
                    string ctlname = "";
                    // Types are matched by their short Name only, so Nullable<DateTime> (named
                    // Nullable`1) does not reach this branch.
                    if (p.PropertyType.Name == "DateTime")
                    {
                        ctlname = "dtp_" + p.Name;
                        // Find searches the whole control subtree, and only the first control with
                        // the matching name is read.
                        System.Windows.Forms.Control[] cs = fm.Controls.Find(ctlname, true);
                        if (cs.Length > 0)
                        {
                            System.Windows.Forms.Control c = cs[0];
                            // The control needs a public Value property of type DateTime.
                            // Otherwise GetProperty returns null and the call fails into the
                            // catch.
                            object val = c.GetType().GetProperty("Value", typeof(DateTime)).GetValue(c, null);
                            p.SetValue(t, val, null);
                        }
                    }
                    // This starts a new if chain rather than continuing the DateTime test. A
                    // DateTime property still runs through it, but it matches none of the type
                    // names below.
                    if (p.PropertyType.Name == "Boolean")
                    {
                        ctlname = "chk_" + p.Name;
                        System.Windows.Forms.Control[] cs = fm.Controls.Find(ctlname, true);
                        if (cs.Length > 0)
                        {
                            System.Windows.Forms.Control c = cs[0];
                            object val = c.GetType().GetProperty("Checked").GetValue(c, null);
                            p.SetValue(t, val, null);
                        }
                    }
                    else if (p.PropertyType.Name == "String" || p.PropertyType.Name == "TemplateType"
                         || p.PropertyType.Name == "DesignStatu"
                         )
                    {
                        ctlname = "txt_" + p.Name;
                        System.Windows.Forms.Control[] cs = fm.Controls.Find(ctlname, true);
                        if (cs.Length > 0)
                        {
                            System.Windows.Forms.Control c = cs[0];
                            object val = c.GetType().GetProperty("Text").GetValue(c, null);
                            p.SetValue(t, val, null);
                        }
                        ctlname = "cmb_" + p.Name;
                        cs = fm.Controls.Find(ctlname, true);
                        if (cs.Length > 0)
                        {
                            System.Windows.Forms.Control c = cs[0];
                            // cmb_ items are expected to be CListItem. The item's Tag, not its
                            // display text, is stored in the property.
                            ComboBox cmbC = c as ComboBox;
                            // When nothing is selected, the property keeps the value from the txt_
                            // control or its earlier value.
                            if (cmbC.SelectedItem != null)
                            {
                                object val = (cmbC.SelectedItem as CListItem).Tag;
                                p.SetValue(t, val, null);
                            }
                        }
                        // Editable combo boxes store the selected item's ToString, which matches
                        // how ObjcetToForm writes SelectedItem back.
                        ctlname = "cmbb_" + p.Name;
                        cs = fm.Controls.Find(ctlname, true);
                        if (cs.Length > 0)
                        {
                            System.Windows.Forms.Control c = cs[0];
                            ComboBox cmbC = c as ComboBox;
                            if (cmbC.SelectedItem != null)
                            {
                                string val = cmbC.SelectedItem.ToString();
                                p.SetValue(t, val, null);
                            }
                        }
                    }
                    else if (p.Name == "TemplateName")
                    {
                        // The control name is fixed here rather than built from the property name.
                        // The value taken is the selected CListItem's Text.
                        ctlname = "cmb_TemplateInfo";
                        System.Windows.Forms.Control[] cs = fm.Controls.Find(ctlname, true);
                        if (cs.Length > 0)
                        {
                            System.Windows.Forms.Control c = cs[0];
                            ComboBox cmbC = c as ComboBox;
                            if (cmbC.SelectedItem != null)
                            {
                                object val = (cmbC.SelectedItem as CListItem).Text;
                                p.SetValue(t, val, null);
                            }
                        }
                    }
                    else if (p.PropertyType.Name == "Int32")
                    {
                        ctlname = "msktxt_" + p.Name;
                        System.Windows.Forms.Control[] cs = fm.Controls.Find(ctlname, true);
                        if (cs.Length > 0)
                        {
                            System.Windows.Forms.Control c = cs[0];
                            // The masked text is parsed with Convert.ToInt32, so "42" gives 42.
                            // Empty or non-numeric text throws FormatException and ends the walk
                            // in the catch.
                            object val = Convert.ToInt32(c.GetType().GetProperty("Text").GetValue(c, null));
                            p.SetValue(t, val, null);
                        }
                    }
                    else if (p.PropertyType.Name == "Single")
                    {
                        ctlname = "msktxt_" + p.Name;
                        System.Windows.Forms.Control[] cs = fm.Controls.Find(ctlname, true);
                        if (cs.Length > 0)
                        {
                            System.Windows.Forms.Control c = cs[0];
                            // Parsed with the current culture, so the decimal separator must match
                            // the one ObjcetToForm wrote.
                            object val = Convert.ToSingle(c.GetType().GetProperty("Text").GetValue(c, null));
                            p.SetValue(t, val, null);
                        }
                    }
                    else if (p.PropertyType.Name == "Byte[]")
                    {
                        ctlname = "pctb_" + p.Name;
                        System.Windows.Forms.Control[] cs = fm.Controls.Find(ctlname, true);
                        if (cs.Length > 0)
                        {
                            System.Windows.Forms.Control c = cs[0];
                            // The picture box's BackgroundImage carries the bytes. No image stores
                            // null.
                            object val = c.GetType().GetProperty("BackgroundImage").GetValue(c, null);
                            // The static type here is Image, so the GIF overload of
                            // ImageToByteArray is chosen even when the runtime object is a Bitmap.
                            byte[] bytes = val == null ? null : ImageToByteArray(val as System.Drawing.Image);
                            p.SetValue(t, bytes, null);
                        }
                    }
                    else if (p.PropertyType.Name == "List`1")
                    {
                        // Lists are read from a grid named ultraGrid1, except MenuInfos, which is
                        // read from ug_MenuInfos.
                        ctlname = "ultraGrid1";
                        if (p.Name == "MenuInfos")
                        {
                            ctlname = "ug_" + p.Name;
                        }
                        System.Windows.Forms.Control[] cs = fm.Controls.Find(ctlname, true);
                        if (cs.Length > 0)
                        {
                            System.Windows.Forms.Control c = cs[0];
                            string parentName = "";
                            // The element type is taken from the list object the property already
                            // holds. A null list throws here and ends the walk.
                            object val = p.GetValue(t, null);
                            Type valtype = val.GetType();
                            Type[] typeArgs = valtype.GetGenericArguments();
                            if (typeArgs[0] == typeof(MenuInfo))
                            {
                                // For MenuInfo the grid's direct parent is named. The field-list
                                // branches below take the name from ancestors of fm instead.
                                parentName = c.Parent.Name;
                                List<MenuInfo> minfo = new List<MenuInfo>();
                                getUltraGridValue(c, ref minfo);
                                p.SetValue(t, minfo, null);
                            }
                            else if (typeArgs[0] == typeof(DBField))
                            {
                                // A grid area is named after the control two levels above fm.
                                // FormToObject is called here with the grid container's parent, so
                                // that is three levels above the ug_GridFieldInfos control.
                                parentName = fm.Parent.Parent.Name;
                                List<DBField> infos = new List<DBField>();
                                getUltraGridValue(c, ref infos);
                                p.SetValue(t, infos, null);
                                GridArea gridCondition = t as GridArea;

                                // The menu list comes back from the Tag of fm's child at index 3.
                                // ObjcetToForm stores a MenuInfosCls on the ug_GridFieldInfos
                                // control's Tag, so the list is recovered only when that control
                                // sits at this index.
                                if (fm.Controls[3].Tag != null)
                                {
                                    gridCondition.MenuInfos = (fm.Controls[3].Tag as MenuInfosCls).MenuInfos;
                                }
                                if (gridCondition != null)
                                {
                                    gridCondition.AreaName = parentName;
                                }
                            }

                            else if (typeArgs[0] == typeof(QueryField))
                            {
                                // Query, edit and add areas take their name from four levels above
                                // fm. In this case fm is the ug_*FieldInfos control itself.
                                parentName = fm.Parent.Parent.Parent.Parent.Name;
                                List<QueryField> infos = new List<QueryField>();
                                getUltraGridValue(c, ref infos);
                                p.SetValue(t, infos, null);
                                QueryArea gridCondition = t as QueryArea;
                                if (gridCondition != null)
                                {
                                    gridCondition.AreaName = parentName;
                                }
                            }
                            else if (typeArgs[0] == typeof(EditField))
                            {
                                parentName = fm.Parent.Parent.Parent.Parent.Name;
                                List<EditField> infos = new List<EditField>();
                                getUltraGridValue(c, ref infos);
                                p.SetValue(t, infos, null);
                                EditArea gridEdit = t as EditArea;
                                if (gridEdit != null)
                                {
                                    gridEdit.AreaName = parentName;
                                }
                            }
                            else if (typeArgs[0] == typeof(AddField))
                            {
                                parentName = fm.Parent.Parent.Parent.Parent.Name;
                                List<AddField> infos = new List<AddField>();
                                getUltraGridValue(c, ref infos);
                                p.SetValue(t, infos, null);
                                AddArea gridAdd = t as AddArea;
                                if (gridAdd != null)
                                {
                                    gridAdd.AreaName = parentName;
                                }
                            }
                        }
                    }
                    else if (p.PropertyType.Name == "Hashtable")
                    {
                        // Hashtable properties are handled only for a Configuration. Any other t
                        // leaves configTemp null, and the branches below fail into the catch.
                        Configuration configTemp = t as Configuration;
                        if (p.Name == "QueryInfos")
                        {
                            string thisName = "ug_QueryFieldInfos";
                            System.Windows.Forms.Control[] cs = fm.Controls.Find(thisName, true);
                            // Every ug_QueryFieldInfos control in the subtree becomes one
                            // QueryArea, keyed by the area name its ancestors supply.
                            for (int i = 0; i < cs.Length; i++)
                            {
                                System.Windows.Forms.Control c = cs[i];
                                QueryArea queryArea = new QueryArea();
                                // Recursing with the container as the form means its
                                // List<QueryField> property finds the ultraGrid1 inside that
                                // container.
                                queryArea = FormToObject(queryArea, c);
                                // An area whose name never got set, for example because no grid
                                // was found, is dropped rather than stored under a null key.
                                if (queryArea.AreaName != null)
                                {
                                    // Hashtable.Add throws on an existing key. Removing first
                                    // makes the last container with a given name win.
                                    if (configTemp.QueryInfos.Contains(queryArea.AreaName))
                                        configTemp.QueryInfos.Remove(queryArea.AreaName);
                                    configTemp.QueryInfos.Add(queryArea.AreaName, queryArea);
                                }
                            }
                        }
                        else if (p.Name == "GridTable")
                        {
                            string thisName = "ug_GridFieldInfos";
                            System.Windows.Forms.Control[] cs = fm.Controls.Find(thisName, true);
                            for (int i = 0; i < cs.Length; i++)
                            {
                                System.Windows.Forms.Control c = cs[i];
                                GridArea gridArea = new GridArea();
                                // Grid areas are read from the container's parent. That way its
                                // scalar controls and the Tag at child index 3 are visible to the
                                // recursive call.
                                gridArea = FormToObject(gridArea, c.Parent);
                                if (gridArea.AreaName != null)
                                {
                                    if (configTemp.GridTable.Contains(gridArea.AreaName))
                                        configTemp.GridTable.Remove(gridArea.AreaName);
                                    configTemp.GridTable.Add(gridArea.AreaName, gridArea);
                                }
                            }
                        }
                        else if (p.Name == "EditInfos")
                        {
                            string thisName = "ug_EditFieldInfos";
                            System.Windows.Forms.Control[] cs = fm.Controls.Find(thisName, true);
                            for (int i = 0; i < cs.Length; i++)
                            {
                                System.Windows.Forms.Control c = cs[i];
                                EditArea editArea = new EditArea();
                                editArea = FormToObject(editArea, c);
                                if (editArea.AreaName != null)
                                {
                                    if (configTemp.EditInfos.Contains(editArea.AreaName))
                                        configTemp.EditInfos.Remove(editArea.AreaName);
                                    configTemp.EditInfos.Add(editArea.AreaName, editArea);
                                }
                            }
                        }
                        else if (p.Name == "AddInfos")
                        {
                            string thisName = "ug_AddFieldInfos";
                            System.Windows.Forms.Control[] cs = fm.Controls.Find(thisName, true);
                            for (int i = 0; i < cs.Length; i++)
                            {
                                System.Windows.Forms.Control c = cs[i];
                                AddArea addArea = new AddArea();
                                addArea = FormToObject(addArea, c);
                                if (addArea.AreaName != null)
                                {
                                    if (configTemp.AddInfos.Contains(addArea.AreaName))
                                        configTemp.AddInfos.Remove(addArea.AreaName);
                                    configTemp.AddInfos.Add(addArea.AreaName, addArea);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The message reports only the first failure. Properties after the failing one are
                // left unread.
                MessageBox.Show("控件取值错语：" + e.Message);
            }
            return t;
        }
        /// <summary>
        /// 创建generic类型的实体
        /// </summary>
        /// <param name="generic"></param>
        /// <param name="innerType"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static object CreateGeneric(Type generic, Type innerType, params object[] args)
        {
            // Closes an open generic over one type argument. For example,
            // CreateGeneric(typeof(List<>), typeof(DBField)) builds a List<DBField> and calls the
            // constructor that matches args. A generic with a different number of parameters makes
            // MakeGenericType throw.
            Type specificType = generic.MakeGenericType(new System.Type[] { innerType });
            return System.Activator.CreateInstance(specificType, args);
        }
        /// <summary>
        /// 从对象赋值显示在FORM上
        /// </summary>
        /// <param name="t"></param>
        /// <param name="fm"></param>
        public static void ObjcetToForm<T>(T t, System.Windows.Forms.Control fm)
        {
            // Unlike FormToObject, GetType is inside the try here, so a null t is reported in a
            // message rather than thrown.
            try
            {
                PropertyInfo[] properties = t.GetType().GetProperties();
                foreach (PropertyInfo p in properties)
                {
                    string ctlname = "";
                    if (p.PropertyType.Name == "DateTime")
                    {
                        ctlname = "dtp_" + p.Name;
                        System.Windows.Forms.Control[] cs = fm.Controls.Find(ctlname, true);
                        if (cs.Length > 0)
                        {
                            System.Windows.Forms.Control c = cs[0];
                            object val = p.GetValue(t, null);
                            // Dates are written through Value, as FormToObject reads them.
                            c.GetType().GetProperty("Value", typeof(DateTime)).SetValue(c, val, null);
                        }
                    }
                    // As in FormToObject, this is a new if chain, so a DateTime property is tested
                    // again but matches nothing below.
                    if (p.PropertyType.Name == "Boolean")
                    {
                        ctlname = "chk_" + p.Name;
                        System.Windows.Forms.Control[] cs = fm.Controls.Find(ctlname, true);
                        if (cs.Length > 0)
                        {
                            System.Windows.Forms.Control c = cs[0];
                            object val = p.GetValue(t, null);
                            c.GetType().GetProperty("Checked").SetValue(c, val, null);
                        }
                    }
                    else if (p.PropertyType.Name == "String" || p.PropertyType.Name == "TemplateType"
                        || p.PropertyType.Name == "DesignStatu")
                    {
                        //文本框
                        ctlname = "txt_" + p.Name;
                        System.Windows.Forms.Control[] cs = fm.Controls.Find(ctlname, true);
                        if (cs.Length > 0)
                        {
                            System.Windows.Forms.Control c = cs[0];
                            object val = p.GetValue(t, null);
                            c.GetType().GetProperty("Text").SetValue(c, val, null);
                        }
                        //下拉列表
                        ctlname = "cmb_" + p.Name;
                        cs = fm.Controls.Find(ctlname, true);
                        if (cs.Length > 0)
                        {
                            System.Windows.Forms.Control c = cs[0];
                            ComboBox cmbC = c as ComboBox;
                            object val = p.GetValue(t, null);
                            // Searches the items for a CListItem whose Tag equals the value,
                            // mirroring FormToObject, which stores Tag. When nothing matches, the
                            // current selection is left unchanged.
                            int index = 0;
                            foreach (object o in cmbC.Items)
                            {
                                CListItem li = o as CListItem;
                                if (li != null && li.Tag.Equals(val))
                                {
                                    cmbC.SelectedIndex = index;
                                    break;
                                }
                                index++;
                            }
                        }
                        ctlname = "cmbb_" + p.Name;//可编辑的下拉列表框赋值
                        cs = fm.Controls.Find(ctlname, true);
                        if (cs.Length > 0)
                        {
                            System.Windows.Forms.Control c = cs[0];
                            object val = p.GetValue(t, null);
                            // A null value leaves the editable combo's current item in place.
                            if (val != null)
                            {
                                c.GetType().GetProperty("SelectedItem").SetValue(c, val, null);
                            }
                        }
                    }
                    else if (p.PropertyType.Name == "Int32" || p.PropertyType.Name == "Single")
                    {
                        ctlname = "msktxt_" + p.Name;
                        System.Windows.Forms.Control[] cs = fm.Controls.Find(ctlname, true);
                        if (cs.Length > 0)
                        {
                            System.Windows.Forms.Control c = cs[0];
                            // Int32 and Single are both written as text with Convert.ToString in
                            // the current culture. 42 becomes "42", which FormToObject parses back
                            // with Convert.ToInt32.
                            object val = Convert.ToString(p.GetValue(t, null));
                            c.GetType().GetProperty("Text").SetValue(c, val, null);
                        }
                    }
                    else if (p.PropertyType.Name == "Byte[]")
                    {
                        ctlname = "pctb_" + p.Name;
                        System.Windows.Forms.Control[] cs = fm.Controls.Find(ctlname, true);
                        if (cs.Length > 0)
                        {
                            System.Windows.Forms.Control c = cs[0];
                            byte[] val = p.GetValue(t, null) as byte[];
                            // Null bytes clear the picture. Otherwise the bytes are decoded by
                            // ByteArrayToImage.
                            c.GetType().GetProperty("BackgroundImage").SetValue(c, val == null ? null : ByteArrayToImage(val), null);
                        }
                    }
                    else if (p.PropertyType.Name == "List`1" )
                    {
                        ctlname = "ug_" + p.Name;
                        System.Windows.Forms.Control[] cs = fm.Controls.Find(ctlname, true);
                        if (cs.Length > 0)
                        {
                            System.Windows.Forms.Control c = cs[0];
                            object val = p.GetValue(t, null);
                            // The list property must be non-null, because its runtime type decides
                            // the element type.
                            Type valtype = val.GetType();
                            Type[] typeArgs = valtype.GetGenericArguments();
                            if (typeArgs[0] == typeof(MenuInfo))
                            {
                                List<MenuInfo> minfo = (List<MenuInfo>)val;
                                setUltraGridValue(c, minfo);
                            }
                        }
                    }
                    else if (p.PropertyType.Name == "Hashtable")
                    {
                        // The table is read before the property name is checked. A null AddInfos
                        // table skips to the next property instead of reaching hash.Contains.
                        Hashtable hash = (Hashtable)p.GetValue(t, null);
                        if (p.Name == "QueryInfos")
                        {
                            ctlname = "ug_QueryFieldInfos";
                            System.Windows.Forms.Control[] cs = fm.Controls.Find(ctlname, true);
                            if (cs.Length > 0)
                            {
                                System.Windows.Forms.Control c = cs[0];
                                // The rows go into the ultraGrid1 control inside the container. If
                                // none exists, ctls[0] throws and the catch reports it.
                                System.Windows.Forms.Control[] ctls = c.Controls.Find("ultraGrid1", true);
                                System.Windows.Forms.Control cUG = ctls[0];
                                // The area is looked up by fm's own Name, so the form passed in
                                // must carry the same name that FormToObject derives from the
                                // ancestors when saving.
                                string appkey = fm.Name;
                                if (hash.Contains(appkey))
                                {
                                    QueryArea area = (QueryArea)hash[appkey];
                                    // setUltraGridValue appends rows and does not clear the grid
                                    // first, so calling this twice duplicates the rows.
                                    setUltraGridValue(cUG, area.QueryFieldInfos);

                                    // The container is expected to be a CoreUltraGrid bound
                                    // through a BindingSource to a DataSet. AcceptChanges marks
                                    // the just-loaded rows as unchanged, so they no longer count
                                    // as added.
                                    CoreUltraGrid coreug = c as CoreUltraGrid;
                                    ((coreug.DataSource as BindingSource).DataSource as DataSet).AcceptChanges();
                                }
                            }
                        }
                        else if (p.Name == "GridTable")
                        {
                            ctlname = "ug_GridFieldInfos";
                            System.Windows.Forms.Control[] cs = fm.Controls.Find(ctlname, true);
                            if (cs.Length > 0)
                            {
                                System.Windows.Forms.Control c = cs[0];
                                System.Windows.Forms.Control[] ctls = c.Controls.Find("ultraGrid1", true);
                                System.Windows.Forms.Control cUG = ctls[0];
                                string appkey = fm.Name;
                                if (hash.Contains(appkey))
                                {
                                    GridArea area = (GridArea)hash[appkey];
                                    // The menu list is parked on the container's Tag, where
                                    // FormToObject reads it back through the parent's child at
                                    // index 3.
                                    MenuInfosCls menu = new MenuInfosCls();
                                    menu.MenuInfos = area.MenuInfos;
                                    c.Tag = menu;
                                    // The area's scalar properties are shown in the controls
                                    // around the grid, which is the same parent FormToObject reads
                                    // them from.
                                    ObjcetToForm(area, c.Parent);
                                    setUltraGridValue(cUG, area.GridFieldInfos);


                                    CoreUltraGrid coreug = c as CoreUltraGrid;
                                    ((coreug.DataSource as BindingSource).DataSource as DataSet).AcceptChanges();
                                }
                            }
                        }
                        else if (p.Name == "EditInfos")
                        {
                            ctlname = "ug_EditFieldInfos";
                            System.Windows.Forms.Control[] cs = fm.Controls.Find(ctlname, true);
                            if (cs.Length > 0)
                            {
                                System.Windows.Forms.Control c = cs[0];
                                System.Windows.Forms.Control[] ctls = c.Controls.Find("ultraGrid1", true);
                                System.Windows.Forms.Control cUG = ctls[0];
                                string appkey = fm.Name;
                                if (hash.Contains(appkey))
                                {
                                    EditArea area = (EditArea)hash[appkey];
                                    setUltraGridValue(cUG, area.EditFieldInfos);


                                    CoreUltraGrid coreug = c as CoreUltraGrid;
                                    ((coreug.DataSource as BindingSource).DataSource as DataSet).AcceptChanges();
                                }
                            }
                        }
                        else if (p.Name == "AddInfos")
                        {
                            // Skips to the next property so that a Configuration without add areas
                            // does not end the walk.
                            if (hash == null)
                            {
                                continue;
                            }
                            ctlname = "ug_AddFieldInfos";
                            System.Windows.Forms.Control[] cs = fm.Controls.Find(ctlname, true);
                            if (cs.Length > 0)
                            {
                                System.Windows.Forms.Control c = cs[0];
                                System.Windows.Forms.Control[] ctls = c.Controls.Find("ultraGrid1", true);
                                System.Windows.Forms.Control cUG = ctls[0];
                                string appkey = fm.Name;
                                if (hash.Contains(appkey))
                                {
                                    AddArea area = (AddArea)hash[appkey];
                                    setUltraGridValue(cUG, area.AddFieldInfos);


                                    CoreUltraGrid coreug = c as CoreUltraGrid;
                                    ((coreug.DataSource as BindingSource).DataSource as DataSet).AcceptChanges();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("控件赋值错语：" + ex.Message);
            }
        }
        /// <summary>
        /// 设置UltraGrid显示对象数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ctl"></param>
        /// <param name="list"></param>
        private static void setUltraGridValue<T>(System.Windows.Forms.Control ctl, List<T> list)
        {
            try
            {
                // Each list item becomes one new row appended to band 0. Existing rows are kept.
                UltraGrid ug = ctl as UltraGrid;
                foreach (T p in list)
                {
                    PropertyInfo[] valps = p.GetType().GetProperties();

                    // MenuInfo items are handled by property position. Position 0 is read as a
                    // value, and position 8 is read as a Hashtable of query ids.
                    if (p.GetType() == typeof(MenuInfo))//如果是菜单明细信息
                    {
                        string val = valps[0].GetValue(p, null).ToString();
                        string qryId = "";
                        if (valps[8].GetValue(p, null) != null)
                        {
                            Hashtable qryHash = (Hashtable)valps[8].GetValue(p, null);
                            // Flattens the table to slash-separated text with no trailing slash.
                            // For example, {a:1, b:2} gives "a/1/b/2", in Hashtable enumeration
                            // order. getUltraGridValue splits this text back into pairs.
                            int count = qryHash.Count;
                            int i = 1;
                            foreach (DictionaryEntry de in qryHash)
                            {
                                if (i == count)
                                {
                                    qryId = qryId + de.Key + "/" + de.Value;
                                }
                                else
                                {
                                    qryId = qryId + de.Key + "/" + de.Value + "/";
                                }
                                i++;
                            }
                        }
                        UltraGridRow ugr = ug.DisplayLayout.Bands[0].AddNew();
                        foreach (PropertyInfo hp in valps)
                        {
                            // A null property leaves its cell at the new row's default.
                            if (hp.GetValue(p, null) == null)
                            {
                                continue;
                            }

                            else if (hp.Name == "Check")
                            {
                                // Check and SqlID map to the upper-case column keys CHECK and
                                // SQLID. SQLID gets the flattened text rather than the property's
                                // own value.
                                ugr.Cells["CHECK"].Value = hp.GetValue(p, null);
                            }
                            else if (hp.Name == "SqlID")
                            {
                                ugr.Cells["SQLID"].Value = qryId;
                            }
                            else
                            {
                                // A property with no matching column throws here. There is no
                                // per-property try in this branch, so the outer catch stops the
                                // rest of the list.
                                ugr.Cells[hp.Name].Value = hp.GetValue(p, null);
                            }
                        }
                    }
                    else
                    {
                        UltraGridRow ugr = ug.DisplayLayout.Bands[0].AddNew();
                        foreach (PropertyInfo hp in valps)
                        {
                            // Non-menu items catch errors per property. A missing column is
                            // reported by name and the other cells are still filled.
                            try
                            {
                                if (hp.GetValue(p, null) == null)
                                {
                                    continue;
                                }
                                ugr.Cells[hp.Name].Value = hp.GetValue(p, null);
                            }
                            catch
                            {
                                MessageBox.Show(hp.Name + " 值未找到！");
                            }
                        }
                        // Commits the row's cell edits to the bound data before the next item is
                        // added.
                        ugr.Update();
                    }
                    // Runs after each item, so every appended row is committed to the data source
                    // as it is added.
                    ug.UpdateData();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("错误：" + ex.Message);
            }
        }
        /// <summary>
        /// 从UltraGrid控件取里内容，并进行赋值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ctl"></param>
        /// <param name="list"></param>
        private static void getUltraGridValue<T>(System.Windows.Forms.Control ctl, ref List<T> list)
        {
            try
            {
                // Each grid row yields one new T, built by its parameterless constructor.
                // Activator.CreateInstance fails without one, and the outer catch then stops the
                // rest.
                UltraGrid ug = ctl as UltraGrid;
                foreach (UltraGridRow ur in ug.Rows)
                {
                    T instance = (T)Activator.CreateInstance(typeof(T));
                    PropertyInfo[] pi = instance.GetType().GetProperties();
                    // Properties are matched to cells by key equal to the property name. A missing
                    // column throws into the inner catch, and that property keeps its default.
                    foreach (PropertyInfo p in pi)
                    {
                        try
                        {
                            // Null or empty cells leave the property at its constructor default.
                            if (ur.Cells[p.Name].Value == null || ur.Cells[p.Name].Value.ToString() == "")
                            {
                                continue;
                            }
                            else if (ur.Cells[p.Name].Value.GetType() == typeof(Bitmap))
                            {
                                byte[] bytes = ImageToByteArray((Bitmap)ur.Cells[p.Name].Value);
                                p.SetValue(instance, bytes, null);
                            }
                            else if (ur.Cells[p.Name].Value.GetType() == typeof(bool))//判断是否是Bool型数据
                            {
                                p.SetValue(instance, ur.Cells[p.Name].Value, null);
                            }
                            else if (ur.Cells[p.Name].StyleResolved.ToString() == "DropDownList") //判断是否下拉菜单型的字符串
                            {
                                p.SetValue(instance, ur.Cells[p.Name].Value.ToString(), null);
                            }
                            else if (ur.Cells[p.Name].StyleResolved.ToString() == "DropDown") //判断是否下拉菜单型的字符串
                            {
                                p.SetValue(instance, ur.Cells[p.Name].Value.ToString(), null);
                            }
                            else
                            {
                                // Hashtable properties are rebuilt from the slash text that
                                // setUltraGridValue writes for SQLID.
                                if (p.PropertyType.Name == "Hashtable")//Hashtable只有在qrysql里内容
                                {
                                    Hashtable table = new Hashtable();
                                    string text = ur.Cells[p.Name].Value.ToString();
                                    string[] parts = text.Split('/');
                                    // Reads the slash-separated text as key/value pairs. "a/1/b/2"
                                    // gives {a:1, b:2}, and a repeated key keeps its last value.
                                    // With an odd number of parts, parts[i + 1] throws. The inner
                                    // catch then reports this property and moves on.
                                    for (int i = 0; i < parts.Length; i = i + 2)
                                    {
                                        if (table.Contains(parts[i]))
                                        {
                                            table.Remove(parts[i]);
                                        }
                                        table.Add(parts[i], parts[i + 1]);
                                    }
                                    p.SetValue(instance, table, null);
                                }
                                else
                                {
                                    // Other cells store their displayed Text, so the property must
                                    // accept a string or SetValue fails into the inner catch.
                                    p.SetValue(instance, ur.Cells[p.Name].Text, null);
                                }
                            }
                        }
                        catch
                        {
                            MessageBox.Show(p.Name + "值未找到!");
                        }
                    }
                    // The instance is added even when some of its properties failed, so the list
                    // has one entry per row.
                    list.Add(instance);

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("错语！ " + ex.Message);
            }
        }
        /// <summary>
        /// Encodes as GIF, which holds at most 256 colours, so picture-box images can lose colour
        /// on a round trip. This overload is chosen when the argument's static type is Image.
        /// </summary>
        public static byte[] ImageToByteArray(System.Drawing.Image imageIn)
        {
            MemoryStream ms = new MemoryStream();
            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
            return ms.ToArray();
        }
        /// <summary>
        /// Encodes as BMP. This overload is chosen over the Image one whenever the argument's
        /// static type is Bitmap.
        /// </summary>
        public static byte[] ImageToByteArray(Bitmap imageIn)
        {
            MemoryStream ms = new MemoryStream();
            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
            return ms.ToArray();
        }
        /// <summary>
        /// Byte[] 到Image的方法。
        /// </summary>
        /// <param name="byteArrayIn"></param>
        /// <returns></returns>
        public static System.Drawing.Image ByteArrayToImage(byte[] byteArrayIn)
        {
            // The stream is left open because Image.FromStream needs it for the image's lifetime.
            MemoryStream ms = new MemoryStream(byteArrayIn);
            return System.Drawing.Image.FromStream(ms);
        }

        /// <summary>
        /// 根据propertyInfo数组获取有序排列的GridCellAttr数组
        /// </summary>
        /// <param name="propertyInfo"></param>
        /// <returns></returns>
        public static List<GridCellAttr> GetSortCellAttribute(PropertyInfo[] propertyInfos)
        {
            // Collects each property's GridCellAttr and sorts by Index. For example, indexes 2, 0,
            // 1 come back as 0, 1, 2, and equal indexes keep the input order because OrderBy is
            // stable. Every property passed in needs the attribute, since a null entry makes
            // g.Index throw when the sort runs.
            List<GridCellAttr> glist = new List<GridCellAttr>();
            foreach (PropertyInfo propertyInfo in propertyInfos)
            {
                GridCellAttr attr = GetGridCellAttribute(propertyInfo);
                glist.Add(attr);
            }
            return glist.OrderBy(g => g.Index).ToList();
        }
        private static GridCellAttr GetGridCellAttribute(PropertyInfo property)
        {
            // Inherited attributes are included, and the first GridCellAttr found is returned.
            // Without one, the result is null.
            Object[] attrs = property.GetCustomAttributes(true);
            for (int i = 0; i < attrs.Length; ++i)
            {
                if (attrs[i] is GridCellAttr) return (GridCellAttr)attrs[i];
            }
            return null;
        }
    }
}
