/*
 * Empty popup form holding one CoreBind created on the components container; Dispose disposes that
 * container only when disposing is true.
 */
using System.Windows.Forms;
using CoreBpm.Utility.Control;

namespace CoreBpm.Utility.FmTemplate
{
    /// <summary>
    /// 弹出编辑窗体，设计器的根组件。生成的输入控件的校验规则登记在 coreBind 上。
    /// </summary>
    public class FrmPopup : Form
    {
        private System.ComponentModel.IContainer components = null;
        public CoreBind coreBind;

        public FrmPopup()
        {
            InitializeComponent();
        }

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
            this.components = new System.ComponentModel.Container();
            this.coreBind = new CoreBind(this.components);
            this.SuspendLayout();
            // 
            // FrmPopup
            // 
            this.ClientSize = new System.Drawing.Size(480, 320);
            this.Name = "FrmPopup";
            this.ResumeLayout(false);
        }
    }
}
