using System.Collections.Generic;
using Aldeno.Diagramming;

namespace Aldeno.Diagramming
{
    /// <summary>
    /// Represents a command which can be executed by a CommandStack to undo
    /// and redo a property change.
    /// </summary>
    public class PropertyCommand : Command
    {
        //Private instance variables
        private ElementList _elements;
        /// <summary>
        /// Holds one snapshot per element, matched by position in Elements.
        /// </summary>
        private List<ElementMomento> _momentos;

        #region Constructors and Destructors
        
        /// <summary>
        /// Initializes a new instance of the PropertyCommand class.
        /// </summary>
        public PropertyCommand(Element element, Controller controller) : base(controller)
        {
            _elements = new ElementList(true);
            _elements.Add(element);
            _momentos = new List<ElementMomento>();
            // This snapshot is what the first Undo writes back, so the command must be created
            // before the property changes.
            _momentos.Add(new ElementMomento(element));
        }

        /// <summary>
        /// Initializes a new instance of the PropertyCommand class.
        /// </summary>
        public PropertyCommand(ElementList elements, Controller controller) : base(controller)
        {
            _elements = elements;
            _momentos = new List<ElementMomento>();
            ElementMomento momento;


            foreach(Element element in elements)
            {
                momento = new ElementMomento(element);   
                _momentos.Add(momento);
            }
        }

        #endregion

        #region Interfaces

        /// <summary>
        /// Returns the collection of elements changed.
        /// </summary>
        public virtual ElementList Elements
        {
            get
            {return _elements;}
        }

        #endregion

        #region ICommand
        
        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
        }

        /// <summary>
        /// Returns the diagram to a previous state.
        /// </summary>
        public override void Undo()
        {
            UndoRedo();
        }

        /// <summary>
        /// Restores the diagram to the working state.
        /// </summary>
        public override void Redo()
        {
            UndoRedo();
        }

        /// <summary>
        /// Invokes the property change on the undo/redo commands.
        /// </summary>
        private void UndoRedo()
        {
            // Swaps the state. It captures each element's current state, writes the stored
            // snapshot, and keeps the capture, so the same call serves both undo and redo.
            // Elements must keep the order and count they had when the snapshots were taken.
            int i = 0;
            ElementMomento momento;
            foreach(Element element in Elements)
            {
                momento = new ElementMomento(element);
                _momentos[i].WriteItem(element);
                _momentos[i] = momento;
                i++;
            }

        }
        #endregion
    }
}
