using System;

namespace Aldeno.Diagramming.Forms
{
    /// <summary>
    /// Thrown when an exception occurs in the tabs collection
    /// </summary>
    public class TabsException : Exception
    {

        /// <summary>
        /// Carries only a message; no inner exception is kept.
        /// </summary>
        public TabsException(string message): base(message)
        {

        }

    }

}
