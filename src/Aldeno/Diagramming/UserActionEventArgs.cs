/*
 * Passes an ElementList of user actions to handlers, read-only after construction.
 */
using System;

namespace Aldeno.Diagramming
{
    public class UserActionEventArgs: EventArgs
    {
        private ElementList _actions;

        public UserActionEventArgs(ElementList actions)
        {
                _actions = actions;
        }

        public ElementList Actions
        {
            get { return _actions; }
        }
    }
}
