/*
 * Maps toolbox type names to control types through two parallel arrays. It creates a control by
 * type name, gives the naming prefix for a type, and sets a default size on a new control.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using CoreBpm.Utility.CtlFactory;

namespace CoreBpm.Utility.Control
{
    /// <summary>
    /// 工具箱中的控件：按类型名创建控件，给出命名前缀和默认外观
    /// </summary>
    public static class CoreControl
    {
        /// <summary>
        /// Parallel to Prefixes: the type at index i takes the prefix at index i. A new type needs
        /// its prefix at the same position.
        /// </summary>
        private static readonly Type[] ControlTypes =
        {
            typeof(TextBox), typeof(Label), typeof(Button), typeof(CheckBox), typeof(ComboBox), typeof(DateTimePicker),
            typeof(MaskedTextBox), typeof(PictureBox), typeof(Panel), typeof(GroupBox), typeof(TabControl),
            typeof(UltraExpandableGroupBox), typeof(CoreUltraGrid), typeof(CoreDateTimeH)
        };

        private static readonly string[] Prefixes =
        {
            "txt", "lbl", "btn", "chk", "cmb", "dtp", "msktxt", "pctb", "pnl", "grp", "tab", "ueg", "ug", "cdt"
        };

        /// <summary>
        /// 控件类型的命名前缀；工具箱中没有的类型以类型名为前缀
        /// </summary>
        public static string GetControlNaming(string typeName)
        {
            // Matches on the short type name only. "ComboBox" is found at index 4, giving "cmb".
            // "TreeView" is not found and comes back as "TreeView".
            int index = Array.FindIndex(ControlTypes, t => t.Name == typeName);
            return index < 0 ? typeName : Prefixes[index];
        }

        /// <summary>
        /// 新建工具箱中的控件；名称未知时返回 null
        /// </summary>
        public static System.Windows.Forms.Control GetControl(string controlName)
        {
            Type type = Array.Find(ControlTypes, t => t.Name == controlName);
            // Creates the control through its parameterless constructor.
            return type == null ? null : (System.Windows.Forms.Control)Activator.CreateInstance(type);
        }

        /// <summary>
        /// 默认外观：标签自动大小，输入控件宽 145，正好放进自动排列的 155 宽的格子
        /// </summary>
        public static void SetControlAttribute(ref System.Windows.Forms.Control ctl)
        {
            // Labels size themselves to their text. Panels and other scrollable controls, group
            // boxes and tab controls keep their own size. Every other control is made 145 wide.
            if (ctl is Label)
                ((Label)ctl).AutoSize = true;
            else if (!(ctl is ScrollableControl || ctl is GroupBox || ctl is TabControl))
                ctl.Width = 145;
        }
    }
}
