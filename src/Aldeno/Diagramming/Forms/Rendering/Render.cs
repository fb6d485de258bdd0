using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Aldeno.Diagramming.Forms.Rendering
{
    public interface IFormsRenderer
    {
        void RenderElement(IRenderable element, Graphics graphics, Render render);
        void RenderShadow(IRenderable element, Graphics graphics, Render render);
        void RenderAction(IRenderable element, Graphics graphics, ControlRender render);
    }

    /// <summary>
    /// Draws elements with the renderer registered for their type or the nearest base type.
    /// </summary>
    public class Render
    {
        private readonly Dictionary<Type, IFormsRenderer> _renderers = new Dictionary<Type, IFormsRenderer>();
        private CompositingQuality _compositingQuality = CompositingQuality.HighSpeed;

        public Render()
        {
            AddRenderer(typeof(Solid), new SolidRender());
            AddRenderer(typeof(Shape), new ShapeRender());
            AddRenderer(typeof(ComplexShape), new ComplexShapeRender());
            AddRenderer(typeof(Group), new GroupRender());
            AddRenderer(typeof(Port), new PortRender());
            AddRenderer(typeof(sTableItems.TableGroup), new TableGroupRender());
        }

        /// <summary>
        /// The layer being drawn.
        /// </summary>
        public Layer CurrentLayer { get; set; }

        /// <summary>
        /// The render's normal compositing quality.
        /// </summary>
        public CompositingQuality CompositingQuality
        {
            get { return _compositingQuality; }
            set { _compositingQuality = value; }
        }

        public void AddRenderer(Type type, IFormsRenderer renderer)
        {
            _renderers[type] = renderer;
        }

        public IFormsRenderer GetRenderer(IRenderable element)
        {
            IFormsRenderer renderer;
            for (Type type = element.GetType(); type != null; type = type.BaseType)
            {
                if (_renderers.TryGetValue(type, out renderer)) return renderer;
            }
            throw new RenderException("No renderer for " + element.GetType().FullName);
        }

        /// <summary>
        /// The colour with its alpha scaled by opacity, a percentage.
        /// </summary>
        public Color AdjustColor(Color color, float width, byte opacity)
        {
            return Color.FromArgb(color.A * opacity / 100, color);
        }
    }

    /// <summary>
    /// The base of renderers; it draws nothing itself.
    /// </summary>
    public abstract class ElementRender : IFormsRenderer
    {
        public virtual void RenderElement(IRenderable element, Graphics graphics, Render render)
        {
        }

        public virtual void RenderShadow(IRenderable element, Graphics graphics, Render render)
        {
        }

        public virtual void RenderAction(IRenderable element, Graphics graphics, ControlRender render)
        {
        }
    }

    /// <summary>
    /// Draws a solid at the local origin: its fill, then its border. Actions and highlights are
    /// drawn as outlines.
    /// </summary>
    public class SolidRender : ElementRender
    {
        public override void RenderElement(IRenderable element, Graphics graphics, Render render)
        {
            Solid solid = (Solid)element;
            GraphicsPath path = solid.GetPath();
            graphics.SmoothingMode = solid.SmoothingMode;
            if (solid.DrawBackground)
            {
                using (Brush brush = new SolidBrush(render.AdjustColor(solid.BackColor, 0, solid.Opacity)))
                    graphics.FillPath(solid.CustomBrush ?? brush, path);
            }
            using (Pen pen = new Pen(render.AdjustColor(solid.BorderColor, solid.BorderWidth, solid.Opacity), solid.BorderWidth) { DashStyle = solid.BorderStyle })
                graphics.DrawPath(solid.CustomPen ?? pen, path);
        }

        /// <summary>
        /// The shadow: the solid's path filled with the layer's shadow colour, faint when the layer
        /// has soft shadows. The caller places it by its transform.
        /// </summary>
        public override void RenderShadow(IRenderable element, Graphics graphics, Render render)
        {
            Solid solid = (Solid)element;
            Layer layer = render.CurrentLayer;
            if (!solid.DrawBackground) return;
            Color color = render.AdjustColor(layer.ShadowColor, solid.BorderWidth, solid.Opacity);
            if (layer.SoftShadows)
            {
                color = Color.FromArgb(10, color);
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
            }
            using (Brush brush = new SolidBrush(color))
                graphics.FillPath(brush, solid.GetPath());
            if (layer.SoftShadows)
            {
                graphics.CompositingQuality = render.CompositingQuality;
                graphics.SmoothingMode = solid.SmoothingMode;
            }
        }

        public override void RenderAction(IRenderable element, Graphics graphics, ControlRender render)
        {
            using (Pen pen = new Pen(Color.Gray, 1) { DashStyle = DashStyle.Dash })
                graphics.DrawPath(pen, ((Solid)element).GetPath());
        }

        /// <summary>
        /// The hover highlight.
        /// </summary>
        public virtual void RenderHighlight(IRenderable element, Graphics graphics, ControlRender render)
        {
            using (Pen pen = new Pen(Color.Orange, 2))
                graphics.DrawPath(pen, ((Solid)element).GetPath());
        }
    }

    public class ShapeRender : SolidRender
    {
    }

    /// <summary>
    /// The base of table row renderers.
    /// </summary>
    public class TableItemRender : ElementRender
    {
        /// <summary>
        /// The selection feedback.
        /// </summary>
        public virtual void RenderSelection(IRenderable element, Graphics graphics, ControlRender render)
        {
        }
    }
}
