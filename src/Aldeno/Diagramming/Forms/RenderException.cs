using System;

namespace Aldeno.Diagramming.Forms
{
    /// <summary>
    /// Thrown when an exception occurs on rendering
    /// </summary>
    public class RenderException : Exception
    {

        /// <summary>
        /// Carries only a message; no inner exception is kept.
        /// </summary>
        public RenderException(string message): base(message)
        {

        }

    }

}
