using System;

namespace Aldeno.Diagramming
{
    /// <summary>
    /// Generic event argument class. Inherits from EventArgs
    /// </summary>
    /// <typeparam name="T">The type to be contained in the event argument</typeparam>
    public class EventArgs<T> : EventArgs
    {

        private T _item;

        /// <summary>
        /// Constructs a new event argument containing the object of type T
        /// </summary>
        /// <param name="item">The item to be contained in the object</param>
        public EventArgs(T item)
        {
            // The item is fixed at construction; Value has no setter, so handlers cannot replace
            // it.
            _item = item;
        }

        /// <summary>
        /// Gets the item contained in the event args.
        /// </summary>
        public T Value
        {
            get { return _item; }
        }

    }

}
