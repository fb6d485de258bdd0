using System.Windows.Forms;

namespace Aldeno.Diagramming
{
    /// <summary>
    /// IMouseCommand implementation to execute a mousedown command on an element.
    /// </summary>
    public class MouseDownCommand : MouseCommand
    {
        #region Constructors
        /// <summary>
        /// These subclasses add nothing beyond passing the element to MouseCommand; which mouse
        /// event a command stands for is told only by its type.
        /// </summary>
        public MouseDownCommand(IMouseEvents element) : base(element) {}
   
        #endregion
    }

    /// <summary>
    /// IMouseCommand implementation to execute a mousemove command on an element.
    /// </summary>
    public class MouseMoveCommand : MouseCommand
    {
        #region Constructors
        public MouseMoveCommand(IMouseEvents element) : base(element) {}
   
        #endregion
    }

    /// <summary>
    /// IMouseCommand implementation to execute a mouseup command on an element.
    /// </summary>  
    public class MouseUpCommand : MouseCommand
    {
        #region Constructors
        public MouseUpCommand(IMouseEvents element) : base(element) {}
   
        #endregion
    }
}
