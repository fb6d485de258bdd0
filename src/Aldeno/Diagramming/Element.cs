using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Aldeno.Diagramming
{
    /// <summary>
    /// The base of every diagram element.
    /// </summary>
    [Serializable]
    public abstract class Element
    {
        private int _zOrder;
        private bool _visible = true;
        private bool _allowMove = true;
        [NonSerialized]
        private Element _actionElement;

        /// <summary>
        /// Drawing depth: higher values are drawn first, underneath.
        /// </summary>
        public int ZOrder
        {
            get { return _zOrder; }
            set { _zOrder = value; }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        public virtual bool AllowMove
        {
            get { return _allowMove; }
            set { _allowMove = value; }
        }

        /// <summary>
        /// A copy of the element taken before a move; commands move from it.
        /// </summary>
        public Element ActionElement
        {
            get { return _actionElement; }
        }

        /// <summary>
        /// Takes a new copy of the element's current state as its ActionElement.
        /// </summary>
        internal void SetActionElement()
        {
            Element copy = (Element)MemberwiseClone();
            copy._actionElement = null;
            _actionElement = copy;
        }
    }

    /// <summary>
    /// An element with an outline, a fill and a border. Bounds is relative to the parent for a
    /// child; renderers draw the outline at the local origin.
    /// </summary>
    [Serializable]
    public class Solid : Element, IRenderable
    {
        private RectangleF _bounds;
        private Color _backColor = Color.White;
        private Color _borderColor = Color.Black;
        private float _borderWidth = 1;
        private DashStyle _borderStyle = DashStyle.Solid;
        private byte _opacity = 100;
        private bool _drawBackground = true;
        private bool _drawGradient;
        private Color _gradientColor = Color.White;
        private LinearGradientMode _gradientMode = LinearGradientMode.Vertical;
        private SmoothingMode _smoothingMode = SmoothingMode.AntiAlias;
        [NonSerialized]
        private Brush _customBrush;
        [NonSerialized]
        private Pen _customPen;
        private IRenderable _image;
        private IRenderable _label;

        public RectangleF Bounds
        {
            get { return _bounds; }
            set { _bounds = value; }
        }

        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        public float BorderWidth
        {
            get { return _borderWidth; }
            set { _borderWidth = value; }
        }

        public DashStyle BorderStyle
        {
            get { return _borderStyle; }
            set { _borderStyle = value; }
        }

        /// <summary>
        /// A percentage, 0 to 100.
        /// </summary>
        public byte Opacity
        {
            get { return _opacity; }
            set { _opacity = value; }
        }

        public bool DrawBackground
        {
            get { return _drawBackground; }
            set { _drawBackground = value; }
        }

        public bool DrawGradient
        {
            get { return _drawGradient; }
            set { _drawGradient = value; }
        }

        public Color GradientColor
        {
            get { return _gradientColor; }
            set { _gradientColor = value; }
        }

        public LinearGradientMode GradientMode
        {
            get { return _gradientMode; }
            set { _gradientMode = value; }
        }

        public SmoothingMode SmoothingMode
        {
            get { return _smoothingMode; }
            set { _smoothingMode = value; }
        }

        /// <summary>
        /// When set, fills the outline instead of the colours.
        /// </summary>
        public Brush CustomBrush
        {
            get { return _customBrush; }
            set { _customBrush = value; }
        }

        /// <summary>
        /// When set, draws the border instead of the border settings.
        /// </summary>
        public Pen CustomPen
        {
            get { return _customPen; }
            set { _customPen = value; }
        }

        /// <summary>
        /// Drawn over the body by its own renderer.
        /// </summary>
        public IRenderable Image
        {
            get { return _image; }
            set { _image = value; }
        }

        /// <summary>
        /// Drawn over the body and the image by its own renderer.
        /// </summary>
        public IRenderable Label
        {
            get { return _label; }
            set { _label = value; }
        }

        /// <summary>
        /// The outline at the local origin: a rectangle of the element's size.
        /// </summary>
        public virtual GraphicsPath GetPath()
        {
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(new RectangleF(PointF.Empty, _bounds.Size));
            return path;
        }
    }
}
