/*
 * Links checkboxes to controls so that checking a box disables its paired control and unchecking
 * enables it. Pairs must be added to dicCtls before BindEvent is called.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CoreBpm.Utility.CtlFactory.ExtendControl
{
    using Control = System.Windows.Forms.Control;

    /// <summary>
    /// 配合复选框的状态变化而启用或禁用某控件
    /// </summary>
    public sealed class CheckControl
    {
        /// <summary>
        /// 添加复选框事件
        /// </summary>
        public void BindEvent()
        {
            // Calling BindEvent again subscribes the handler a second time. The result is the
            // same, because the handler only sets state.
            foreach (KeyValuePair<CheckBox, Control> kvp in dicCtls)
            {
                CheckBox cbx = kvp.Key;
                cbx.CheckedChanged += new EventHandler(cbx_CheckedChanged);
            }
        }

        private void cbx_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cbx = sender as CheckBox;
            // The checkbox is looked up as the dictionary key, so a box removed from dicCtls after
            // binding throws KeyNotFoundException here.
            this.dicCtls[cbx].Enabled = !cbx.Checked;
        }

    
        /// <summary>
        /// Key 为复选框
        /// Value 为要变更的控件
        /// </summary>
        public Dictionary<CheckBox, Control> dicCtls = new Dictionary<CheckBox, Control>();
    }
}
