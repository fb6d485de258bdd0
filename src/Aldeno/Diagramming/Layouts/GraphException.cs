/*
 * Declares two Exception subclasses, each with one constructor that passes its message string
 * straight to the base Exception.
 */
using System;

namespace Aldeno.Diagramming.Layouts
{
    public class GraphException : Exception
    {
        #region Constructors
        public GraphException(string message) : base(message) { }
        #endregion
    }

    public class LayoutException : Exception
    {
        #region Constructors
        public LayoutException(string message) : base(message) { }
        #endregion
    }
}
