/*
 * A search panel that scrolls when its content overflows, starting 100 pixels tall.
 */
using System.Windows.Forms;

namespace CoreBpm.Utility.CtlFactory.ExtendControl.SearchControl
{
    /// <summary>
    /// 搜索panel
    /// </summary>
    public class SearchPanel : Panel
    {
        public SearchPanel()
        {
            this.AutoScroll = true;
            Height = 100;
        }
    }
}
