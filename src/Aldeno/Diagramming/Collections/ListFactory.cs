using System;
using System.Collections.Generic;

namespace Aldeno.Diagramming.Collections
{
    /// <summary>
    /// Provides a growable list of reuse objects
    /// </summary>
    /// <typeparam name="T">The type of object to store</typeparam>
    internal class ListFactory<T> where T : IReusable, new()
    {

        private List<T> _internalList;
        /// <summary>
        /// Index of the next slot; items below it are in use, items from it upward are idle and
        /// wait for reuse.
        /// </summary>
        private int _pointer;

        /// <summary>
        /// Instantiates a new facotry using an internal list
        /// </summary>
        public ListFactory()
        {
            _internalList = new List<T>();
            _pointer = 0;
        }

        /// <summary>
        /// Clears the factory by setting the pointer to zero 
        /// </summary>
        public void Clear()
        {
            // Objects are kept; later Create calls hand them back after Reuse.
            _pointer = 0;
        }

        /// <summary>
        /// Gets the number of items in the factory container
        /// </summary>
        public int Count
        {
            get { return _pointer; }
        }

        /// <summary>
        /// May hold more items than Count; entries at or past Count are leftovers.
        /// </summary>
        public List<T> InnerList
        {
            get { return _internalList; }
        }

        /// <summary>
        /// Creates a new object of type T and adds it to the internal collection
        /// </summary>
        /// <returns>Returns a new object of type T</returns>
        public T Create()
        {

            T item;
            // Example: three creates, Clear, then two creates give Count 2 and InnerList.Count 3,
            // with the first two reused.
            if (_pointer < _internalList.Count)
            {
                item = _internalList[_pointer];
                item.Reuse();
            }
            else
            {
                item = new T();
                _internalList.Add(item);
            }

            _pointer++;
            return item;
        }

    }

}
