/*
 * Converts Windows Forms controls to and from property snapshots and rebuilds them. CBFormCtrlItem
 * records a control's type name, namespace and property values, and CBFormCtrls holds an ordered
 * list of such items. Snapshots are binary formatted and then written as base64 text into XML
 * elements or a file, returned as bytes, or put on the clipboard. Every restore path follows the
 * same order: deserialize through CBFormCtrlBinder, which limits the types allowed; create an
 * instance with CreateControl; then copy the recorded values back with SetControlProperties. The
 * collection methods treat the first control of a collection as a panel that stays in place.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;

namespace CoreControlLibrary.Drawer.Serialize
{
    public class ControlFactory
    {
		public ControlFactory()
		{
		}

        /// <summary>
        /// 加载控件
        /// </summary>
        /// <param name="ctrlName">控件类型名称</param>
        /// <param name="partialName">程序集名称</param>
        /// <returns></returns>
        public static object CreateControl(string ctrlName, string partialName)
        {
            // Any failure, including a missing assembly, a missing type or a failing constructor,
            // is logged and turned into a plain new Control. Callers therefore always receive an
            // object, but it may not be the requested type.
            try
            {
                Type objType = null;
                // The namespace doubles as the assembly name after mapping, while the type is
                // still looked up under the unmapped namespace. For example,
                // "CoreBpm.Utility.Control" with name "X" loads assembly "CoreBpmUtility" and then
                // asks it for "CoreBpm.Utility.Control.X".
                Assembly tempAssembly = Assembly.Load(ConvertInfragisticsNamespace(partialName));
                if (tempAssembly != null)
                    objType = tempAssembly.GetType(partialName + "." + ctrlName);
                else
                {
                    objType = Type.GetType(partialName + "." + ctrlName, true);//true抛出异常
                }
                //创建指定类型的实例
                return Activator.CreateInstance(objType);
            }
            catch (Exception ex)

            {
                Trace.WriteLine("create control failed:" + ex.Message);
                return new Control();
            }
        }

        /// <summary>
        /// Maps certain namespaces to the assembly names that hold them. Any name not listed is
        /// returned unchanged, and one listed name maps to itself.
        /// </summary>
        static private string ConvertInfragisticsNamespace(string name)
        {
            switch (name)
            {
                case "Infragistics.Win.UltraWinGrid":
                    name = "Infragistics2.Win.UltraWinGrid.v9.2";
                    break;
                case "Infragistics.Win.Misc":
                    name = "Infragistics2.Win.Misc.v9.2";
                    break;
                case "Infragistics.Win.UltraWinTabControl":
                    name = "Infragistics2.Win.UltraWinTabControl.v9.2";
                    break;
                case "Infragistics.Win.UltraWinTree":
                    name = "Infragistics2.Win.UltraWinTree.v9.2";
                    break;
                case "Infragistics.Excel":
                    name = "Infragistics2.Excel.v9.2";
                    break;
                case "Infragistics.Win.UltraWinDock":
                    name = "Infragistics2.Win.UltraWinDock.v9.2";
                    break;
                case "Infragistics.Win.UltraWinToolbars":
                    name = "Infragistics2.Win.UltraWinToolbars.v9.2";
                    break;
                case "Infragistics2.Win.UltraWinTree.v9.2":
                    name = "Infragistics2.Win.UltraWinTree.v9.2";
                    break;
                case "CoreBpm.Utility.Control":
                    name = "CoreBpmUtility";
                    break;
                default:
                    break;
            }
            return name;
        }

        /// <summary>
        /// 加载控件
        /// </summary>
        /// <param name="TypeName">控件类型</param>
        /// <returns></returns>
        public static object CreateControl(string TypeName)
        {
            try
            {
                // Splits at the last dot, so "System.Windows.Forms.Button" gives the namespace
                // "System.Windows.Forms" and the name "Button". A name without a dot makes lastPos
                // -1, Substring throws, and the catch returns a plain Control.
                int lastPos = TypeName.LastIndexOf('.');
                string partialName = TypeName.Substring(0, lastPos);
                string controlTypeName = TypeName.Substring(lastPos + 1, TypeName.Length - lastPos - 1);

                return CreateControl(controlTypeName, partialName);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("create control failed:" + ex.Message);
                return new Control();
            }
        }
        #region 保存－读取－Collection
        //序列化，借助XmlDocument保存到文件中
        public static void SerializeCtrls2File(Control.ControlCollection ctrls, String fileName)
        {
            // Writes one Ctrl element per control. Each element holds a one-item CBFormCtrls in
            // its Value child, and DeserializeCtrlsFromFile reads only that Value child. The Type
            // attribute is extra information.
            try
            {
                //建立XmlDocument
                XmlDocument doc = new XmlDocument();
                //root
                XmlElement root = doc.CreateElement("Root");

                // This loop includes every control, the first one too, unlike
                // SerializeCtrls(ControlCollection, XmlNode).
                foreach (Control ctrl in ctrls)
                {
                    object[] ctrlItemArr = { ctrl };
                    //建立控件属性集合
                    CBFormCtrls ctrlItemCollection = new CBFormCtrls(ctrlItemArr);

                    //kid
                    XmlElement kid = doc.CreateElement("Ctrl");
                    kid.SetAttribute("Type", ctrl.GetType().ToString());
                    //二进制格式化
                    MemoryStream ms = new MemoryStream();
                    BinaryFormatter bFormat = new BinaryFormatter();
                    bFormat.Serialize(ms, ctrlItemCollection);
                    ms.Seek(0, SeekOrigin.Begin);
                    byte[] buffer = ms.ToArray();

                    ms.Close();
                    //子元素
                    XmlElement subele = doc.CreateElement("Value");

                    //将byte[]转换为base64串
                    string value = Convert.ToBase64String(buffer);
                    subele.AppendChild(doc.CreateTextNode(value));

                    kid.AppendChild(subele);
                    root.AppendChild(kid);
                }
                //xmlDoc附逻辑转换树
                doc.AppendChild(root);

                //保存到文件中
                doc.Save(fileName);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                // Logs the error and rethrows it unchanged. A failure before doc.Save leaves the
                // file unwritten.
                throw;
            }
        }

        //序列化，借助XmlDocument保存到文件中
        public static void SerializeCtrls(Control.ControlCollection ctrls, XmlNode node)
        {
            XmlElement ctrlsNode = node.OwnerDocument.CreateElement("Controls");
            ArrayList ctrlItemArr = new ArrayList(ctrls);
            // Leaves the first control, the panel, out of the snapshot. An empty collection makes
            // RemoveAt throw.
            ctrlItemArr.RemoveAt(0);//控件集合中第一个是面板，暂时排除出序列化数组
            CBFormCtrls ctrlItemCollection = new CBFormCtrls(ctrlItemArr.ToArray());


            //二进制格式化
            MemoryStream ms = new MemoryStream();
            BinaryFormatter bFormat = new BinaryFormatter();
            bFormat.Serialize(ms, ctrlItemCollection);
            ms.Seek(0, SeekOrigin.Begin);
            byte[] buffer = ms.ToArray();
            ms.Close();
            //子元素
            XmlElement subele = node.OwnerDocument.CreateElement("Value");
            //将byte[]转换为base64串
            string value = Convert.ToBase64String(buffer);
            subele.AppendChild(node.OwnerDocument.CreateTextNode(value));
            ctrlsNode.AppendChild(subele);
            // Produces node/Controls/Value with one base64 CBFormCtrls covering all remaining
            // controls. This is the shape DeserializeCtrls reads.
            node.AppendChild(ctrlsNode);
        }

        //序列化，借助XmlDocument保存到文件中
        public static void SerializeCtrls(Control ctrl, XmlNode node)
        {
            // A single control goes under a "Control" element rather than "Controls".
            // DeserializeCtrl(XmlNode) is the reader for this shape.
            XmlElement ctrlsNode = node.OwnerDocument.CreateElement("Control");
            CBFormCtrlItem ctrlItem = new CBFormCtrlItem(ctrl);
            //二进制格式化
            MemoryStream ms = new MemoryStream();
            BinaryFormatter bFormat = new BinaryFormatter();
            bFormat.Serialize(ms, ctrlItem);
            ms.Seek(0, SeekOrigin.Begin);
            byte[] buffer = ms.ToArray();
            ms.Close();
            //子元素
            XmlElement subele = node.OwnerDocument.CreateElement("Value");
            //将byte[]转换为base64串
            string value = Convert.ToBase64String(buffer);
            subele.AppendChild(node.OwnerDocument.CreateTextNode(value));
            ctrlsNode.AppendChild(subele);
            node.AppendChild(ctrlsNode);
        }
        /// <summary>
        /// 控件序列化
        /// </summary>
        /// <param name="ctrl"></param>
        /// <returns></returns>
        public static byte[] SerializeCtrls(Control ctrl)
        {
            MemoryStream ms = new MemoryStream();
            BinaryFormatter bFormat = new BinaryFormatter();
            try
            {
                // On any failure it shows a message box and returns null instead of throwing. The
                // finally block closes the stream on both paths.
                CBFormCtrlItem ctrlItem = new CBFormCtrlItem(ctrl);
                bFormat.Serialize(ms, ctrlItem);
                ms.Seek(0, SeekOrigin.Begin);
                return ms.ToArray();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);

            }
            finally
            {
                if (ms != null)
                    ms.Close();
            }
            return null;
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="ctrls">容器</param>
        /// <param name="fileName">控件集合，序列化文件</param>
        public static void DeserializeCtrlsFromFile(Control.ControlCollection ctrls, String fileName)
        {
            // The collection must hold at least one control. The first control is kept, every
            // other control is removed, and the restored controls are appended after it in file
            // order.
            Control orgCtrl = ctrls[0];
            ctrls.Clear();
            ctrls.Add(orgCtrl);
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            BinaryFormatter bFormat = new BinaryFormatter();
            // The binder rejects any type outside its allowed list, which stops Deserialize with a
            // SerializationException.
            bFormat.Binder = new CBFormCtrlBinder();
            foreach (XmlNode kid in doc.DocumentElement.SelectNodes("Ctrl"))
            {
                Stream stream = new MemoryStream(Convert.FromBase64String(kid.SelectSingleNode("Value").InnerText));
                // Each Ctrl element holds its own CBFormCtrls, so a file may contribute several
                // items per element, and they are added in list order.
                CBFormCtrls ctrlItemCollection = bFormat.Deserialize(stream) as CBFormCtrls;//将文件反序列化为对象
                stream.Close();
                foreach (CBFormCtrlItem ctrlItem in ctrlItemCollection.CtrlItemList)
                {
                    object obj = ControlFactory.CreateControl(ctrlItem.CtrlName, ctrlItem.PartialName);
                    //控件赋值
                    ControlFactory.SetControlProperties(obj, ctrlItem.PropertyList);
                    ctrls.Add(obj as Control);
                }
            }
        }
        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="ctrls">容器</param>
        /// <param name="root">控件集合，序列化对象</param>
        public static void DeserializeCtrls(Control.ControlCollection ctrls, XmlNode root)
        {
            // The Controls nodes are selected before the collection is cleared. Every matching
            // node is read, and its first child element must be the Value element.
            XmlNodeList nodes = root.SelectNodes("Controls");
            Control orgCtrl = ctrls[0];
            ctrls.Clear();
            ctrls.Add(orgCtrl);


             
            foreach (XmlNode node in nodes)
            {
                XmlElement element = node.FirstChild as XmlElement;
                byte[] buffer = Convert.FromBase64String(element.InnerText);
                // An empty Value text decodes to a zero-length buffer, and that node is skipped.
                if (buffer.Length > 0)
                {
                    //格式化
                    MemoryStream ms = new MemoryStream(buffer);
                    BinaryFormatter bFormat = new BinaryFormatter();
                    bFormat.Binder = new CBFormCtrlBinder();
                    CBFormCtrls ctrlItemCollection = bFormat.Deserialize(ms) as CBFormCtrls;
                    ms.Close();

                    foreach (CBFormCtrlItem ctrlItem in ctrlItemCollection.CtrlItemList)
                    {
                        object obj = ControlFactory.CreateControl(ctrlItem.CtrlName, ctrlItem.PartialName);
                        //控件赋值
                        ControlFactory.SetControlProperties(obj, ctrlItem.PropertyList); 
                        ctrls.Add(obj as Control);
                    }
                }
            }
        }

        /// <summary>
        /// 反序列化,单个
        /// </summary>
        /// <param name="root">控件序列化对象</param>
        public static object DeserializeCtrl(XmlNode root)
        {
            // Returns null when there is no Control child or its Value decodes to no bytes.
            // Otherwise it returns the rebuilt object, which is not added to any collection.
            XmlNode node = root.SelectSingleNode("Control");
            if (node != null)
            {
                XmlElement element = node.FirstChild as XmlElement;
                byte[] buffer = Convert.FromBase64String(element.InnerText);
                if (buffer.Length > 0)
                {
                    MemoryStream ms = new MemoryStream(buffer);
                    BinaryFormatter bFormat = new BinaryFormatter();
                    bFormat.Binder = new CBFormCtrlBinder();
                    CBFormCtrlItem ctrlItem = bFormat.Deserialize(ms) as CBFormCtrlItem;
                    ms.Close();
                    object obj = ControlFactory.CreateControl(ctrlItem.CtrlName, ctrlItem.PartialName);
                    ControlFactory.SetControlProperties(obj, ctrlItem.PropertyList);
                    return obj;
                }
            }
            return null;
        }

        /// <summary>
        /// 反序列化,单个
        /// </summary>
        /// <param name="serializedObject">控件序列化对象</param>
        public static object DeserializeCtrl(byte[] serializedObject)
        {
            // Null or empty input returns null without showing a message. A failure during
            // deserialization or rebuilding shows the error and also returns null.
            if (serializedObject == null||serializedObject.Length==0 )
                return null; 
            MemoryStream ms = null;
            BinaryFormatter bFormat = new BinaryFormatter();
            bFormat.Binder = new CBFormCtrlBinder();
            try
            { 
                ms = new MemoryStream(serializedObject);
                CBFormCtrlItem ctrlItem = bFormat.Deserialize(ms) as CBFormCtrlItem;
                object obj = ControlFactory.CreateControl(ctrlItem.CtrlName, ctrlItem.PartialName);
                ControlFactory.SetControlProperties(obj, ctrlItem.PropertyList);
                return obj;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);

            }
            finally
            {
                if (ms != null)
                    ms.Close();
            }
            return null;
        }

        //赋值
        public static void SetControlProperties(object ctrl, Hashtable propertyList)
        {
            // Walks the target's own properties, not the table, so recorded names the target lacks
            // are ignored. Each set that fails, for example on a read-only property or a type
            // mismatch, is logged and skipped, so one bad value does not stop the rest.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(ctrl);

            foreach (PropertyDescriptor propInfo in properties)
            {
                string key = propInfo.Name;
                if (propertyList.Contains(key))
                {
                    object val = propertyList[key];
                    try
                    {
                        propInfo.SetValue(ctrl, val);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine("Set control properties failed:" + ex.Message);
                        continue;
                    }
                }
            }
        }
        #endregion.

        #region Copy\Paste单个控件
        /// <summary>
        ///基于控件的克隆处理
        /// </summary>
        /// <param name="ctrl">控件</param>
        public static object CloneCtrl(object ctrl)
        {
            // Takes a snapshot and rebuilds from it directly in memory, with no binary formatting
            // step.
            CBFormCtrlItem ctrlItem = new CBFormCtrlItem(ctrl);
            object newCtrl = ControlFactory.CreateControl(ctrlItem.CtrlName, ctrlItem.PartialName);
            ControlFactory.SetControlProperties(newCtrl, ctrlItem.PropertyList);
            return newCtrl;
        }
        /// <summary>
        /// 复制单个控件到剪切板
        /// </summary>
        /// <param name="ctrl"></param>
        public static void CopyCtrl2ClipBoard(object ctrl)
        {
            CBFormCtrlItem ctrlItem = new CBFormCtrlItem(ctrl);
            IDataObject iData = new DataObject();
            iData.SetData(CBFormCtrlItem.Format.Name, true, ctrlItem);
            // copy = false lets the clipboard drop the data once the application exits.
            // CopyCtrls2ClipBoard passes true, which keeps the data after exit.
            Clipboard.SetDataObject(iData, false);
        }

        /// <summary>
        /// 复制单个控件从剪切板
        /// </summary>
        public static object GetCtrlFromClipBoard()
        {
            // When the clipboard lacks this format, the result is a bare object rather than null,
            // so callers must check the type they got.
            object newCtrl = new object();
            IDataObject iData = Clipboard.GetDataObject();
            if (iData.GetDataPresent(CBFormCtrlItem.Format.Name))
            {
                CBFormCtrlItem ctrlItem = iData.GetData(CBFormCtrlItem.Format.Name) as CBFormCtrlItem;
                newCtrl = ControlFactory.CreateControl(ctrlItem.CtrlName, ctrlItem.PartialName);
                ControlFactory.SetControlProperties(newCtrl, ctrlItem.PropertyList);
            }
            return newCtrl;
        }

        /// <summary>
        /// 复制多个个控件到剪切板
        /// </summary>
        /// <param name="ctrls"></param>
        public static void CopyCtrls2ClipBoard(object[] ctrls)
        {
            CBFormCtrls ctrlItems = new CBFormCtrls(ctrls);
            IDataObject iData = new DataObject();
            iData.SetData(CBFormCtrls.Format.Name, true, ctrlItems);
            Clipboard.SetDataObject(iData, true);
        }

        /// <summary>
        /// 复制单个控件多从剪切板
        /// </summary>
        public static object[] GetCtrlsFromClipBoard()
        {
            // Returns an empty array when the clipboard has no multi-control data, or one rebuilt
            // object per stored item in their original order.
            ArrayList ctrlArray = new ArrayList();
            IDataObject iData = Clipboard.GetDataObject();
            if (iData.GetDataPresent(CBFormCtrls.Format.Name))
            {
                CBFormCtrls ctrlItems = iData.GetData(CBFormCtrls.Format.Name) as CBFormCtrls;
                foreach (CBFormCtrlItem ctrlItem in ctrlItems.CtrlItemList)
                {
                    object newCtrl = ControlFactory.CreateControl(ctrlItem.CtrlName, ctrlItem.PartialName);
                    ControlFactory.SetControlProperties(newCtrl, ctrlItem.PropertyList);
                    ctrlArray.Add(newCtrl);
                }
            }
            return ctrlArray.ToArray();
        }

        #endregion.
    }

    #region Serializable数据结构定义
    /// <summary>
    /// 反序列化只接受控件属性集合及可记录的属性值类型，其它类型不构造
    /// </summary>
    internal sealed class CBFormCtrlBinder : SerializationBinder
    {
        /// <summary>
        /// Resolves the named type and peels off array layers, so int[][] is checked as int. It
        /// allows primitives, enums, string, decimal, DateTime, object, the two snapshot classes,
        /// ArrayList, Hashtable, value types from the assemblies of Point and Control, Font, Image
        /// and its subclasses, Icon and Cursor. A type that does not resolve, or any other type,
        /// throws, which aborts the whole deserialization.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            Type item = type;
            while (item != null && item.IsArray) item = item.GetElementType();
            if (item == null || !(item.IsPrimitive || item.IsEnum || item == typeof(string) || item == typeof(decimal) || item == typeof(DateTime) || item == typeof(object)
                || item == typeof(CBFormCtrls) || item == typeof(CBFormCtrlItem) || item == typeof(ArrayList) || item == typeof(Hashtable)
                || (item.IsValueType && (item.Assembly == typeof(Point).Assembly || item.Assembly == typeof(Control).Assembly))
                || item == typeof(Font) || typeof(Image).IsAssignableFrom(item) || item == typeof(Icon) || item == typeof(Cursor)))
                throw new SerializationException("Type not allowed: " + typeName);
            return type;
        }
    }

    /// <summary>
    /// 控件-属性对儿
    /// </summary>
    [Serializable]
    public class CBFormCtrlItem
    {
        /// <summary>
        /// DataFormats.GetFormat registers the full type name as a clipboard format if it is not
        /// registered yet. Copy and paste agree because both use this same name.
        /// </summary>
        private static DataFormats.Format format = DataFormats.GetFormat(typeof(CBFormCtrlItem).FullName);
        /// <summary>
        /// 构造函数
        /// </summary>
        public CBFormCtrlItem()
        {
            propertyList = new System.Collections.Hashtable();
            ctrlName = "";
            partialName = "";
        } 
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ctrl">控件对象</param>
        public CBFormCtrlItem(object ctrl)
        {
            //控件类型
            this.CtrlName = ctrl.GetType().Name;
            //程序集名称
            this.PartialName = ctrl.GetType().Namespace;

            // The field initializer has already created propertyList before this loop runs. Each
            // property that throws while being read or tested is logged and left out.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(ctrl);

            foreach (PropertyDescriptor propInfo in properties)
            {
                try
                {
                    // Records a non-array value only if its declared type is marked serializable
                    // and a trial serialization of the actual value to Stream.Null succeeds. A
                    // value that fails the trial throws, and the catch skips that property.
                    if (!propInfo.PropertyType.IsArray)
                    {
                        if (propInfo.PropertyType.IsSerializable)
                        {
                            object value = propInfo.GetValue(ctrl);
                            new BinaryFormatter().Serialize(Stream.Null, value);//不能序列化的值不记录
                            propertyList.Add(propInfo.Name, value);
                        }
                    }
                    else
                    {
                        Array values = propInfo.GetValue(ctrl) as Array;
                        // Records an array only when it has at least one element and the first
                        // element's runtime type is serializable. An empty array is left out, and
                        // a null array throws inside the try and is skipped.
                        if (values.Length > 0 && values.GetValue(0).GetType().IsSerializable)
                        {

                            propertyList.Add(propInfo.Name, propInfo.GetValue(ctrl));
                        }
                    }


                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                    continue;
                }
            }
        }

        /// <summary>
        /// 获取剪切板中对象类型
        /// </summary>
        public static DataFormats.Format Format
        {
            get { return format; }
        }

        string ctrlName;
        /// <summary>
        /// 控件类型
        /// </summary>
        public string CtrlName
        {
            get
            {
                return ctrlName;
            }
            set
            {
                ctrlName = value;
            }
        }


        #region 程序集名
        /// <summary>
        /// 程序集名称（自动获取）
        /// </summary>
        string partialName;
        public string PartialName
        {
            get
            {
                return partialName;
            }
            set
            {
                partialName = value;
            }
        }
        #endregion

        #region 属性集合
        /// <summary>
        /// 属性集合
        /// </summary>
        System.Collections.Hashtable propertyList = new Hashtable();
        /// <summary>
        /// 属性值对
        /// </summary>
        public Hashtable PropertyList
        {
            get
            {
                return propertyList;
            }
        }

        #endregion
    }

    /// <summary>
    /// 控件集合
    /// </summary>
    [Serializable]
    public class CBFormCtrls
    {
        /// <summary>
        /// Items are kept in the order of the array passed in, and each restore path rebuilds
        /// controls in this order.
        /// </summary>
        private System.Collections.ArrayList ctrlItemList;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CBFormCtrls()
        {
            ctrlItemList = new System.Collections.ArrayList();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ctrls">控件集合</param>
        public CBFormCtrls(Object[] ctrls)
        {
            ctrlItemList = new ArrayList();
            foreach (object ctrlObj in ctrls)
            {
                CBFormCtrlItem ctrlItem = new CBFormCtrlItem(ctrlObj);
                ctrlItemList.Add(ctrlItem);
            }
        }

        /// <summary>
        /// 控件属性集合
        /// </summary>
        public System.Collections.ArrayList CtrlItemList
        {
            get
            {
                return ctrlItemList;
            }
        }

        //标志剪切板中对象格式名；
        static DataFormats.Format format = DataFormats.GetFormat(typeof(CBFormCtrls).FullName);

        /// <summary>
        /// 获取剪切板中对象类型
        /// </summary>
        public static DataFormats.Format Format
        {
            get { return format; }
        }
    }

    #endregion
}
