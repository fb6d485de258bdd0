using System;
using System.Runtime.Serialization;

namespace Aldeno.Diagramming
{
    /// <summary>
    /// Contains information regarding the serialization context
    /// </summary>
    public class SerializationEventArgs : EventArgs
    {

        private IFormatter _formatter;
        /// <summary>
        /// Typed as the concrete SurrogateSelector, so handlers can register further surrogates on
        /// it.
        /// </summary>
        private SurrogateSelector _selector;

        /// <summary>
        /// Instantiates a serialization event arg with the given values
        /// </summary>
        /// <param name="formatter">The formatter used</param>
        /// <param name="selector">The surrogate selector</param>
        public SerializationEventArgs(IFormatter formatter, SurrogateSelector selector)
        {
            _formatter = formatter;
            _selector = selector;
        }

        /// <summary>
        /// Gets the formatter used in serialization
        /// </summary>
        public IFormatter Formatter
        {
            get { return _formatter; }
        }

        /// <summary>
        /// Gets the surrogate selector used in serialization
        /// </summary>
        public SurrogateSelector Selector
        {
            get { return _selector; }
        }

    }

    /// <summary>
    /// Contains information on completion of serialization
    /// </summary>
    public class SerializationCompleteEventArgs : SerializationEventArgs
    {

        /// <summary>
        /// The graph is untyped; handlers cast it to the type they expect.
        /// </summary>
        private Object _graph;

        /// <summary>
        /// Instantiates a serialization complete with the given values
        /// </summary>
        /// <param name="graph">The graph returned</param>
        /// <param name="formatter">The formatter used in serialization</param>
        /// <param name="selector">The surrogate selector used in serialization</param>
        public SerializationCompleteEventArgs(Object graph, IFormatter formatter, SurrogateSelector selector)
            : base(formatter, selector)
        {
            _graph = graph;
        }

        /// <summary>
        /// Gets the graph returned by serialization
        /// </summary>
        public Object Graph
        {
            get { return _graph; }
        }

    }

}
