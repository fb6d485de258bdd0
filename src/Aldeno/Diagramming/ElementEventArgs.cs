using System;
using System.Drawing;

namespace Aldeno.Diagramming
{
    /// <summary>
    /// Contains the args passed to an event handler when a shape has been clicked
    /// </summary>
    public class ElementEventArgs : EventArgs<Element>
    {

        /// <summary>
        /// Constructs a new element event args
        /// </summary>
        /// <param name="element">The element the event refers to</param>
        public ElementEventArgs(Element element)
            : base(element)
        {

        }

    }

    /// <summary>
    /// Contains the args passed to an event handler when a shape has been clicked
    /// </summary>
    public class ElementsEventArgs : EventArgs<Element>
    {

        /// <summary>
        /// Constructs a new element event args
        /// </summary>
        /// <param name="element">The element the event refers to</param>
        public ElementsEventArgs(Element element)
            : base(element)
        {

        }

    }

    /// <summary>
    /// Contains the args passed to an event handler when a table item has been clicked
    /// </summary>
    public class TableItemsEventArgs : EventArgs<TableItem>
    {

        /// <summary>
        /// Constructs a new table item event args
        /// </summary>
        /// <param name="item">The table item the event refers to</param>
        public TableItemsEventArgs(TableItem item)
            : base(item)
        {

        }

    }

    /// <summary>
    /// Contains the args passed to an event handler when a segment has been clicked
    /// </summary>
    public class SegmentsEventArgs : EventArgs<Segment>
    {

        /// <summary>
        /// Constructs a new segment event args
        /// </summary>
        /// <param name="segment">The segment the event refers to</param>
        public SegmentsEventArgs(Segment segment)
            : base(segment)
        {

        }

    }

    /// <summary>
    /// Contains the args passed to an event handler when the layout has changed
    /// </summary>
    public class LayoutChangedEventArgs : EventArgs
    {

        /// <summary>
        /// RectangleF is a struct, so the value is copied in and out; change it through the setter.
        /// </summary>
        private RectangleF _rectangle;

        /// <summary>
        /// Constructs a new layout changed event args
        /// </summary>
        /// <param name="rect">The rectangle the event refers to</param>
        public LayoutChangedEventArgs(RectangleF rect)
        {
            _rectangle = rect;
        }

        public RectangleF Rectangle
        {
            get { return _rectangle; }
            // The only settable property in this file's argument classes, so a handler can replace
            // the rectangle after construction.
            set { _rectangle = value; }
        }
    }

}
