using System;
using System.Collections;
using System.Drawing;
using Aldeno.Diagramming.Collections;

namespace Aldeno.Diagramming
{
    /// <summary>
    /// A selectable, movable rectangle.
    /// </summary>
    [Serializable]
    public class Shape : Solid, ISelectable
    {
        private bool _allowSnap = true;
        private bool _selected;

        public PointF Location
        {
            get { return Bounds.Location; }
            set { Bounds = new RectangleF(value, Bounds.Size); }
        }

        public SizeF Size
        {
            get { return Bounds.Size; }
            set { Bounds = new RectangleF(Bounds.Location, value); }
        }

        /// <summary>
        /// Whether the shape takes part in grid snapping.
        /// </summary>
        public bool AllowSnap
        {
            get { return _allowSnap; }
            set { _allowSnap = value; }
        }

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }

        public bool Contains(PointF point)
        {
            return Bounds.Contains(point);
        }

        /// <summary>
        /// Moves a point inside the shape out to the outline, along the ray from the centre.
        /// </summary>
        public PointF Forward(PointF point)
        {
            return Intercept(point);
        }

        /// <summary>
        /// The point where the line from the centre towards point crosses the outline.
        /// </summary>
        public PointF Intercept(PointF point)
        {
            PointF centre = new PointF(Bounds.X + Bounds.Width / 2, Bounds.Y + Bounds.Height / 2);
            float dx = point.X - centre.X;
            float dy = point.Y - centre.Y;
            if (dx == 0 && dy == 0) return centre;
            float scale = Math.Min(dx == 0 ? float.MaxValue : Bounds.Width / 2 / Math.Abs(dx), dy == 0 ? float.MaxValue : Bounds.Height / 2 / Math.Abs(dy));
            return new PointF(centre.X + dx * scale, centre.Y + dy * scale);
        }
    }

    /// <summary>
    /// A shape holding child elements, drawn inside it and optionally clipped to its outline.
    /// </summary>
    [Serializable]
    public class ComplexShape : Shape
    {
        private Elements<Solid> _children = new Elements<Solid>(null);
        private bool _clip;

        public bool Clip
        {
            get { return _clip; }
            set { _clip = value; }
        }

        public Elements<Solid> Children
        {
            get { return _children; }
        }

        /// <summary>
        /// The children in drawing order.
        /// </summary>
        public IEnumerable RenderList
        {
            get
            {
                System.Collections.Generic.List<Element> list = new System.Collections.Generic.List<Element>(_children.Values);
                list.Sort(new RenderListComparer());
                return list;
            }
        }
    }

    /// <summary>
    /// A shape with an expand/collapse button.
    /// </summary>
    [Serializable]
    public class Group : Shape, IExpandable
    {
        private bool _expanded = true;
        private bool _drawExpand = true;

        public float Width
        {
            get { return Bounds.Width; }
        }

        public bool Expanded
        {
            get { return _expanded; }
            set { _expanded = value; }
        }

        public bool DrawExpand
        {
            get { return _drawExpand; }
            set { _drawExpand = value; }
        }
    }

    /// <summary>
    /// A connection point on the outline of its parent shape.
    /// </summary>
    [Serializable]
    public class Port : Solid
    {
        private Shape _parent;

        public Port(Shape parent)
        {
            _parent = parent;
        }

        public Shape Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// The absolute position of the port's corner.
        /// </summary>
        public PointF Location
        {
            get { return Bounds.Location; }
            set { Bounds = new RectangleF(value, Bounds.Size); }
        }

        public float X
        {
            get { return Bounds.X; }
        }

        public float Y
        {
            get { return Bounds.Y; }
        }

        /// <summary>
        /// Where the port is drawn relative to its parent's origin.
        /// </summary>
        public PointF Offset
        {
            get { return _parent == null ? Location : new PointF(X - _parent.Location.X, Y - _parent.Location.Y); }
        }
    }

    /// <summary>
    /// The ports of a link.
    /// </summary>
    [Serializable]
    public class Ports : Collections.List<Port>
    {
    }
}
