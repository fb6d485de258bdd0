using System;

namespace Aldeno.Diagramming.Forms
{
    /// <summary>
    /// Contains arguments for tab events
    /// </summary>
    public class TabEventArgs : EventArgs<Tab>
    {

        /// <summary>
        /// Constructs a new tab event with the given tab
        /// </summary>
        /// <param name="tab">The tab the event relates to</param>
        public TabEventArgs(Tab tab)
            : base(tab)
        {

        }

    }

}
