using System.Drawing;

namespace Aldeno.Diagramming
{
    /// <summary>
    /// Moves and snaps elements within the diagram.
    /// </summary>
    public class Controller
    {
        private Model _model;

        public Controller(Model model)
        {
            _model = model;
            Bounds = new RectangleF(0, 0, 10000, 10000);
        }

        public Model Model
        {
            get { return _model; }
        }

        /// <summary>
        /// The area the diagram's shapes must stay in.
        /// </summary>
        public RectangleF Bounds { get; set; }

        /// <summary>
        /// Shapes snap to a grid of this size when it is not empty.
        /// </summary>
        public SizeF GridSize { get; set; }

        /// <summary>
        /// The offset, or an empty size when it would move a shape out of Bounds.
        /// </summary>
        public SizeF BoundsCheck(ElementList elements, SizeF offset)
        {
            foreach (Element element in elements)
            {
                Shape shape = element as Shape;
                if (shape == null || !shape.AllowMove) continue;
                RectangleF moved = new RectangleF(shape.Location + offset, shape.Size);
                if (!Bounds.Contains(moved)) return SizeF.Empty;
            }
            return offset;
        }

        /// <summary>
        /// The location rounded to the nearest grid point.
        /// </summary>
        public PointF SnapToLocation(PointF location, SizeF size, TransformCommand command)
        {
            if (GridSize.IsEmpty) return location;
            return new PointF((float)System.Math.Round(location.X / GridSize.Width) * GridSize.Width, (float)System.Math.Round(location.Y / GridSize.Height) * GridSize.Height);
        }
    }

    /// <summary>
    /// An undoable command.
    /// </summary>
    public abstract class Command
    {
        private Controller _controller;

        protected Command(Controller controller)
        {
            _controller = controller;
        }

        public Controller Controller
        {
            get { return _controller; }
        }

        public abstract void Execute();

        public abstract void Undo();

        public abstract void Redo();
    }

    /// <summary>
    /// A command that changes where its elements are.
    /// </summary>
    public abstract class TransformCommand : Command
    {
        private ElementList _elements = new ElementList(true);

        protected TransformCommand(Controller controller) : base(controller) { }

        public ElementList Elements
        {
            get { return _elements; }
        }

        /// <summary>
        /// Takes each element's current state as its ActionElement; null means every element.
        /// </summary>
        public void SetVectors(ElementList elements)
        {
            foreach (Element element in elements ?? _elements)
                element.SetActionElement();
        }

        public override void Execute()
        {
        }
    }

    /// <summary>
    /// A command for a mouse event on an element; the subclass says which event.
    /// </summary>
    public class MouseCommand
    {
        private IMouseEvents _element;

        public MouseCommand(IMouseEvents element)
        {
            _element = element;
        }

        public IMouseEvents Element
        {
            get { return _element; }
        }
    }

    public static class Geometry
    {
        /// <summary>
        /// The rectangle with the two points as opposite corners.
        /// </summary>
        public static RectangleF CreateRectangle(PointF a, PointF b)
        {
            return new RectangleF(System.Math.Min(a.X, b.X), System.Math.Min(a.Y, b.Y), System.Math.Abs(b.X - a.X), System.Math.Abs(b.Y - a.Y));
        }

        /// <summary>
        /// The angle from a to b, in radians, in screen coordinates.
        /// </summary>
        public static double GetAngle(PointF a, PointF b)
        {
            return System.Math.Atan2(b.Y - a.Y, b.X - a.X);
        }

        public static double DegreesFromRadians(double radians)
        {
            return radians * 180 / System.Math.PI;
        }

        public static PointF CombinePoint(PointF a, PointF b)
        {
            return new PointF(a.X + b.X, a.Y + b.Y);
        }
    }
}
