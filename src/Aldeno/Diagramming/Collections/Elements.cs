using System;
using System.Collections.Generic;

namespace Aldeno.Diagramming.Collections
{
    /// <summary>
    /// The elements of a model, in the order they were added. Adding goes through ElementInsert.
    /// </summary>
    [Serializable]
    public class Elements<T> where T : Element
    {
        private System.Collections.Generic.List<T> _items;
        [NonSerialized]
        private Model _model;

        protected Elements()
        {
        }

        public Elements(Model model)
        {
            _model = model;
        }

        /// <summary>
        /// The model the collection belongs to; it is not serialized, to avoid circular references.
        /// </summary>
        public Model Model
        {
            get { return _model; }
        }

        internal void SetModel(Model model)
        {
            _model = model;
        }

        public ICollection<T> Values
        {
            get { return Items; }
        }

        public void Add(T element)
        {
            ElementInsert(element);
        }

        protected internal virtual void ElementInsert(T element)
        {
            Items.Add(element);
        }

        /// <summary>
        /// A collection read back by a surrogate has no storage yet.
        /// </summary>
        private System.Collections.Generic.List<T> Items
        {
            get { return _items ?? (_items = new System.Collections.Generic.List<T>()); }
        }
    }

    [Serializable]
    public class List<T> : System.Collections.Generic.List<T>
    {
    }

    /// <summary>
    /// An object that a factory hands out again after resetting it.
    /// </summary>
    public interface IReusable
    {
        void Reuse();
    }
}
