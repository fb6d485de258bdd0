using System;

namespace Aldeno.Diagramming.Forms
{
    /// <summary>
    /// Thrown when an undo exception
    /// </summary>
    public class UndoPointException : Exception
    {

        /// <summary>
        /// Carries only a message; no inner exception is kept.
        /// </summary>
        public UndoPointException(string message): base(message)
        {

        }

    }

}
