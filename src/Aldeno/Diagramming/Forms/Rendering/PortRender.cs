/*
 * Draws a port in its own coordinate space. The graphics origin is shifted by the port's offset,
 * then the port's fill and outline are drawn, then any image and label are handed to renderers
 * obtained from the Render, and finally the shift is undone. Highlighting uses the same shift
 * around the base class's highlight, and action drawing is left to the base class.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using Aldeno.Diagramming;
using Aldeno.Diagramming.Forms.Rendering;

namespace Aldeno.Diagramming.Forms.Rendering
{
    public class PortRender: SolidRender
    {

        public override void RenderElement(IRenderable element, Graphics graphics, Render render)
        {

            Port port = element as Port;
            // A port with no path draws nothing, and returning before the translation leaves the
            // transform untouched.
            if (port.GetPath() == null) return;
            
            //Move to the correct origin
            graphics.TranslateTransform(port.Offset.X, port.Offset.Y);

            //Render
            RenderPort(port, graphics, render);

            //Render the associated shapes
            IFormsRenderer imageRenderer;
            if (port.Image != null)
            {
                // The image and label are drawn after the port body and inside the translated
                // space, so they appear over it and are placed relative to the port's offset.
                imageRenderer = render.GetRenderer(port.Image);
                imageRenderer.RenderElement(port.Image, graphics, render);
            }

            IFormsRenderer labelRenderer;
            if (port.Label != null)
            {
                labelRenderer = render.GetRenderer(port.Label);
                labelRenderer.RenderElement(port.Label, graphics, render);
            }

            // Negating the offset restores the caller's origin, so later drawing with the same
            // Graphics is not displaced.
            graphics.TranslateTransform(-port.Offset.X, -port.Offset.Y);

        }

        public override void RenderAction(IRenderable element, Graphics graphics, ControlRender render)
        {
            base.RenderAction(element, graphics, render);
        }

        public override void RenderHighlight(IRenderable element, Graphics graphics, ControlRender render)
        {

            Port port = element as Port;

            //Move to the correct origin
            graphics.TranslateTransform(port.Offset.X, port.Offset.Y);

            base.RenderHighlight(element, graphics, render);

            //Reset the origin
            graphics.TranslateTransform(-port.Offset.X, -port.Offset.Y);

        }

        private void RenderPort(Port port, Graphics graphics, Render render)
        {

            //Get the path
            GraphicsPath path = port.GetPath();

            //Gradient fill if required
            LinearGradientBrush brush;
            SolidBrush solidBrush;
            // With DrawBackground false there is no fill. Otherwise a custom brush takes
            // precedence over a gradient, and a gradient over a solid colour.
            if (port.DrawBackground == true)
            {
                if (port.CustomBrush == null)
                {
                    if (port.DrawGradient == true)
                    {
                        // The gradient rectangle starts at 0,0 because drawing happens in
                        // port-local space after the translation. For a 40 by 20 port, the
                        // gradient spans 0,0 to 40,20.
                        brush = new LinearGradientBrush(new RectangleF(0, 0, port.Bounds.Width, port.Bounds.Height), render.AdjustColor(port.BackColor, 0F, port.Opacity), render.AdjustColor(port.GradientColor, 0F, port.Opacity), port.GradientMode);
                        brush.GammaCorrection = true;
                        graphics.FillPath(brush, path);
                        brush.Dispose();
                    }
                    else
                    {
                        solidBrush = new SolidBrush(render.AdjustColor(port.BackColor, 0F, port.Opacity));
                        graphics.FillPath(solidBrush, path);
                        solidBrush.Dispose();
                    }
                }
                else
                {
                    // The custom brush belongs to the port and is not disposed, unlike the brushes
                    // created above.
                    graphics.FillPath(port.CustomBrush, path);
                }

            }

            //Set the pen
            Pen pen = null;
            if (port.CustomPen == null)
            {
                pen = new Pen(port.BorderColor, port.BorderWidth);
                pen.DashStyle = port.BorderStyle;
                // This replaces the colour given to the constructor with one adjusted by the
                // border width and opacity.
                pen.Color = render.AdjustColor(port.BorderColor, port.BorderWidth, port.Opacity);
            }
            else
            {
                pen = port.CustomPen;
            }

            //Draw the path
            graphics.SmoothingMode = port.SmoothingMode;
            graphics.DrawPath(pen, path);
            // Only a pen created here is disposed; the custom pen stays with the port.
            if (port.CustomPen == null) pen.Dispose();

        }
    }
}
