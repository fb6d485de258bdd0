/*
 * A panel that scrolls its content automatically and starts 100 pixels high.
 */
using System.Windows.Forms;

namespace CoreBpm.Utility.CtlFactory.ExtendControl.EditControl
{
    public class EditPanel : Panel
    {
        public EditPanel()
        {
            this.AutoScroll = true;
            this.Height = 100;
        }        
    }
}
