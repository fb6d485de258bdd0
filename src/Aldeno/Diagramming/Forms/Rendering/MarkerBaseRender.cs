/*
 * Draws a marker element and its shadow with GDI+. RenderElement applies the marker's smoothing
 * mode, fills the marker path with its opacity-adjusted back color when DrawBackground is set,
 * then runs the base element rendering, and finally draws the marker's image and label through
 * renderers that the Render object supplies. RenderShadow fills the same path in the current
 * layer's shadow color. For soft shadows it uses a faint alpha and temporarily switches the
 * Graphics to high quality, then sets it back before the base shadow rendering.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Aldeno.Diagramming.Forms.Rendering
{
    public abstract class MarkerBaseRender : ElementRender
    {
        #region Methods

        //Renders the element
        public override void RenderElement(IRenderable element, Graphics graphics, Render render)
        {
            // The element must be a MarkerBase: for any other type the as-cast yields null and the
            // next line throws.
            MarkerBase marker = element as MarkerBase;
            
            // Define a custom smoothing mode appropriate for This object.
            graphics.SmoothingMode = marker.SmoothingMode;

            //Render the background shape
            SolidBrush brush;
            // The fill happens before base.RenderElement, so anything the base class draws lands
            // on top of the background.
            if (marker.DrawBackground)
            {
                brush = new SolidBrush(render.AdjustColor(marker.BackColor, 0, marker.Opacity));
                graphics.FillPath(brush, marker.GetPath());
                // Disposed right after the single fill, because a new brush is created on every
                // call.
                brush.Dispose();
            }

            // This call sits between the background and the children, so the image and label paint
            // over both.
            base.RenderElement(element, graphics, render);

            //Render the image
            IFormsRenderer renderer;
            if (marker.Image != null)
            {
                // A renderer is looked up separately for each child, so the image and the label
                // can each be drawn by a different renderer type.
                renderer = render.GetRenderer(marker.Image);
                renderer.RenderElement(marker.Image, graphics, render);
            }

            //Render the label
            if (marker.Label != null)
            {
                renderer = render.GetRenderer(marker.Label);
                renderer.RenderElement(marker.Label, graphics, render);
            }

        }

        public override void RenderShadow(IRenderable element, Graphics graphics, Render render)
        {
            MarkerBase marker = element as MarkerBase;

            Layer layer = render.CurrentLayer;
            Color color = render.AdjustColor(layer.ShadowColor, marker.BorderWidth, marker.Opacity);

            if (marker.DrawBackground)
            {
                SolidBrush brush = new SolidBrush(color);

                if (layer.SoftShadows)
                {
                    // FromArgb(10, color) keeps the RGB and sets alpha to 10 of 255, about 4%
                    // opacity.
                    color = Color.FromArgb(10, color);
                    brush.Color = color;

                    graphics.CompositingQuality = CompositingQuality.HighQuality;
                    graphics.SmoothingMode = SmoothingMode.HighQuality;
                }

                graphics.FillPath(brush, marker.GetPath());
                brush.Dispose();

                if (layer.SoftShadows)
                {
                    // Restores to the Render's compositing quality and the marker's smoothing
                    // mode, not to whatever values the Graphics held before this call.
                    graphics.CompositingQuality = render.CompositingQuality;
                    graphics.SmoothingMode = marker.SmoothingMode;
                }
            }

            // Runs whether or not a background shadow was filled.
            base.RenderShadow(element, graphics, render);
        }

        #endregion Methods
    }
}
