// Stand-in for the Infragistics controls, written for this project: the tab control of
// Infragistics.Win.UltraWinTabControl, showing one page at a time without tab headers.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
    public class UltraTabControl : Panel, ISupportInitialize
    {
        private readonly UltraTabsCollection _tabs;

        public UltraTabControl()
        {
            _tabs = new UltraTabsCollection(this);
        }

        public UltraTabsCollection Tabs
        {
            get { return _tabs; }
        }

        /// <summary>
        /// The page shared by every tab; it holds nothing here, so it stays hidden.
        /// </summary>
        public UltraTabSharedControlsPage SharedControlsPage
        {
            set { value.Visible = false; }
        }

        public UltraTabControlStyle Style { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public int MinTabWidth { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Shows the page of the given tab, filling the control, and hides the others.
        /// </summary>
        internal void Select(UltraTab selected)
        {
            foreach (UltraTab tab in _tabs)
            {
                if (tab.TabPage == null) continue;
                if (tab == selected)
                {
                    tab.TabPage.Dock = DockStyle.Fill;
                    tab.TabPage.Visible = true;
                    tab.TabPage.BringToFront();
                }
                else
                {
                    tab.TabPage.Visible = false;
                }
            }
        }
    }

    public class UltraTabsCollection : List<UltraTab>
    {
        private readonly UltraTabControl _owner;

        internal UltraTabsCollection(UltraTabControl owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Adds the tabs; the first tab of the control is then selected.
        /// </summary>
        public new void AddRange(IEnumerable<UltraTab> tabs)
        {
            base.AddRange(tabs);
            foreach (UltraTab tab in this)
                tab.Owner = _owner;
            if (Count > 0)
                _owner.Select(this[0]);
        }
    }

    public class UltraTab
    {
        internal UltraTabControl Owner;

        public string Text { get; set; }
        public UltraTabPageControl TabPage { get; set; }

        public bool Selected
        {
            set
            {
                if (value && Owner != null)
                    Owner.Select(this);
            }
        }
    }

    public class UltraTabPageControl : Panel
    {
    }

    public class UltraTabSharedControlsPage : Panel
    {
    }

    public enum ViewStyle { Office2007 }
    public enum UltraTabControlStyle { Wizard }
}
