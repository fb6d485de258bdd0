/*
 * Applies fixed visual settings to Windows Forms and Infragistics controls, starting from a form
 * and walking its control tree depth-first. Every call goes through the static SkinSet instance.
 * The class keeps no per-instance state, so it makes no difference which instance a caller starts
 * from.
 */
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinGrid;

namespace CoreBpm.Utility.CtlFactory
{
    /// <summary>
    /// ControlSkin the Skin of Control
    /// </summary>
    public class ControlSkin
    {
        /// <summary>
        /// Shared instance that all of the methods below route their work through.
        /// </summary>
        public static ControlSkin SkinSet = new ControlSkin();
        /// <summary>
        /// SetControlSkin
        /// </summary>
        public void SetAllControlSkin(Form frm)
        {
            SkinSet.SetAllControlSkin(frm.Controls);
        }

        /// <summary>
        /// 设置所有的控件都皮肤
        /// </summary>
        /// <param name="ctls"></param>
        public void SetAllControlSkin(System.Windows.Forms.Control.ControlCollection ctls)
        {
            foreach (System.Windows.Forms.Control ctl in ctls)
            {
                SkinSet.SetControlSkin(ctl);
                // Each parent is styled before its children; nested containers are handled by
                // recursion.
                if (ctl.HasChildren)
                {
                    SkinSet.SetAllControlSkin(ctl.Controls);
                }
            }
        }

        /// <summary>
        /// 设置单个控件皮肤
        /// </summary>
        /// <param name="ctl"></param>
        public void SetControlSkin(System.Windows.Forms.Control ctl)
        {
            // Matching on the exact runtime type name means subclasses of Label or Button fall to
            // the default case and are left unchanged.
            string strCtlType = ctl.GetType().FullName;
            switch (strCtlType)
            {
                case "System.Windows.Forms.Label":
                    (ctl as Label).TextAlign = ContentAlignment.MiddleCenter;
                    (ctl as Label).BorderStyle = BorderStyle.Fixed3D;
                    (ctl as Label).BackColor = Color.FromArgb(191, 219, 255);
                    break;
                case "System.Windows.Forms.Button":
                    (ctl as Button).FlatStyle = FlatStyle.Flat;
                    break;
                case "Infragistics.Win.UltraWinTabControl.UltraTabControl":
                    (ctl as Infragistics.Win.UltraWinTabControl.UltraTabControl).ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
                    (ctl as Infragistics.Win.UltraWinTabControl.UltraTabControl).MinTabWidth = 80;
                    break;
                default:
                    break;
            }
        }
    }

}
