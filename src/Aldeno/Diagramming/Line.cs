using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Aldeno.Diagramming.Collections;

namespace Aldeno.Diagramming
{
    /// <summary>
    /// A line: its path is rebuilt from its geometry by DrawPath.
    /// </summary>
    [Serializable]
    public abstract class Line : Element
    {
        [NonSerialized]
        private GraphicsPath _path;

        /// <summary>
        /// The path built by the last DrawPath, or null before the first one.
        /// </summary>
        public GraphicsPath Path
        {
            get { return _path; }
        }

        public virtual void DrawPath()
        {
            _path = CreatePath();
        }

        protected abstract GraphicsPath CreatePath();
    }

    /// <summary>
    /// A selectable line between two end points, through Points when it has any.
    /// </summary>
    [Serializable]
    public class Link : Line, ISelectable
    {
        private List<PointF> _points = new List<PointF>();
        private Origin _start = new Origin();
        private Origin _end = new Origin();
        private Ports _ports = new Ports();
        private bool _drawSelected = true;
        private bool _selected;
        private LineJoin _lineJoin = LineJoin.Round;
        private UserInteraction _interaction = UserInteraction.All;

        /// <summary>
        /// The points of the line, start first; null while a connector is not routed.
        /// </summary>
        public List<PointF> Points
        {
            get { return _points; }
        }

        public Origin Start
        {
            get { return _start; }
            set { _start = value; }
        }

        public Origin End
        {
            get { return _end; }
            set { _end = value; }
        }

        public Ports Ports
        {
            get { return _ports; }
            set { _ports = value; }
        }

        public bool DrawSelected
        {
            get { return _drawSelected; }
            set { _drawSelected = value; }
        }

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }

        public LineJoin LineJoin
        {
            get { return _lineJoin; }
            set { _lineJoin = value; }
        }

        public UserInteraction Interaction
        {
            get { return _interaction; }
            set { _interaction = value; }
        }

        /// <summary>
        /// Replaces the points.
        /// </summary>
        public void SetPoints(List<PointF> points)
        {
            _points = points;
        }

        protected override GraphicsPath CreatePath()
        {
            GraphicsPath path = new GraphicsPath();
            path.AddLines(LinePoints());
            return path;
        }

        /// <summary>
        /// The points the path runs through: Points, or else Start and End.
        /// </summary>
        protected virtual PointF[] LinePoints()
        {
            if (_points != null && _points.Count > 1) return _points.ToArray();
            return new PointF[] { _start.Location, _end.Location };
        }
    }

    /// <summary>
    /// A link routed with right angles between its ends.
    /// </summary>
    [Serializable]
    public class Connector : Link
    {
        public Connector()
        {
            SetPoints(null);
        }

        /// <summary>
        /// Routes from Start to End: across to the middle, along, then across to the end.
        /// </summary>
        public void CalculateRoute()
        {
            PointF start = Start.Location;
            PointF end = End.Location;
            float middle = (start.X + end.X) / 2;
            List<PointF> points = new List<PointF>();
            points.Add(start);
            points.Add(new PointF(middle, start.Y));
            points.Add(new PointF(middle, end.Y));
            points.Add(end);
            SetPoints(points);
        }
    }

    /// <summary>
    /// A link made of segments; each segment starts where the one before it ends.
    /// </summary>
    [Serializable]
    public class ComplexLine : Link
    {
        private List<Segment> _segments = new List<Segment>();

        public List<Segment> Segments
        {
            get { return _segments; }
        }

        protected override PointF[] LinePoints()
        {
            if (_segments.Count == 0) return base.LinePoints();
            PointF[] points = new PointF[_segments.Count + 1];
            for (int i = 0; i < _segments.Count; i++)
                points[i] = _segments[i].Start.Location;
            points[_segments.Count] = _segments[_segments.Count - 1].End.Location;
            return points;
        }
    }

    /// <summary>
    /// A Bezier link from Start through its two control points to End.
    /// </summary>
    [Serializable]
    public class Curve : Link
    {
        private PointF[] _controlPoints = new PointF[2];

        public PointF[] ControlPoints
        {
            get { return _controlPoints; }
            set { _controlPoints = value; }
        }

        protected override GraphicsPath CreatePath()
        {
            GraphicsPath path = new GraphicsPath();
            path.AddBezier(Start.Location, _controlPoints[0], _controlPoints[1], End.Location);
            return path;
        }
    }

    [Serializable]
    public class Segment
    {
        private Origin _start;
        private Origin _end;

        public Segment(Origin start, Origin end)
        {
            _start = start;
            _end = end;
        }

        public Origin Start
        {
            get { return _start; }
        }

        public Origin End
        {
            get { return _end; }
        }
    }

    /// <summary>
    /// An end of a link; docked when it is attached to a shape or a port.
    /// </summary>
    [Serializable]
    public class Origin
    {
        private PointF _location;
        private bool _allowMove = true;
        private MarkerBase _marker;
        private Shape _shape;
        private Port _port;

        public PointF Location
        {
            get { return _location; }
            set { _location = value; }
        }

        public bool AllowMove
        {
            get { return _allowMove; }
            set { _allowMove = value; }
        }

        public MarkerBase Marker
        {
            get { return _marker; }
            set { _marker = value; }
        }

        public Shape Shape
        {
            get { return _shape; }
            set { _shape = value; }
        }

        public Port Port
        {
            get { return _port; }
            set { _port = value; }
        }

        public bool Docked
        {
            get { return _shape != null || _port != null; }
        }

        public void Move(float dx, float dy)
        {
            _location = new PointF(_location.X + dx, _location.Y + dy);
        }
    }

    /// <summary>
    /// A line-end cap: an arrow head pointing up from the origin, 8 wide and 10 long.
    /// </summary>
    [Serializable]
    public class MarkerBase : IRenderable
    {
        private SmoothingMode _smoothingMode = SmoothingMode.AntiAlias;
        private bool _drawBackground = true;
        private Color _backColor = Color.Black;
        private byte _opacity = 100;
        private float _borderWidth = 1;
        private IRenderable _image;
        private IRenderable _label;

        public SmoothingMode SmoothingMode
        {
            get { return _smoothingMode; }
            set { _smoothingMode = value; }
        }

        public bool DrawBackground
        {
            get { return _drawBackground; }
            set { _drawBackground = value; }
        }

        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }

        public byte Opacity
        {
            get { return _opacity; }
            set { _opacity = value; }
        }

        public float BorderWidth
        {
            get { return _borderWidth; }
            set { _borderWidth = value; }
        }

        public IRenderable Image
        {
            get { return _image; }
            set { _image = value; }
        }

        public IRenderable Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public virtual GraphicsPath GetPath()
        {
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(new PointF[] { new PointF(0, 0), new PointF(4, 10), new PointF(-4, 10) });
            return path;
        }
    }
}
