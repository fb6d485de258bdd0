/*
 * Draws a group like any other shape and, when its expand handle is enabled, draws over it a small
 * round button near the top-right corner holding a double chevron that points up when the group is
 * expanded and down when it is collapsed. The action pass only defers to the base renderer, so the
 * handle is drawn only in the element pass. The smoothing mode changed for the handle is restored
 * afterwards, and its pen, brush and path are disposed.
 */
using System.Drawing;
using Aldeno.Diagramming;

namespace Aldeno.Diagramming.Forms.Rendering
{
    public class GroupRender : ShapeRender
    {
        public override void RenderElement(IRenderable element, Graphics graphics, Render render)
        {
            base.RenderElement(element, graphics, render);

            // The handle is drawn after the base shape so it sits on top of it.
            RenderExpand(element as Group, graphics, render);
        }

        public override void RenderAction(IRenderable element, Graphics graphics, ControlRender render)
        {
            base.RenderAction(element, graphics, render);
        }

        #region "Private Methods"

        private void RenderExpand(Group group, Graphics graphics, Render render)
        {
            IExpandable expand = group;
            // Returning here skips creating any drawing objects when the handle is turned off.
            if (!expand.DrawExpand) return;

            Pen pen = new Pen(Color.FromArgb(128, System.Drawing.Color.Gray), 1);
            SolidBrush brush = new SolidBrush(Color.White);
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            // The circle is 14 units across, with its left edge 20 units in from the group's right
            // edge and 5 units down; for a Width of 100 it spans x 80–94 and y 5–19.
            path.AddEllipse(group.Width - 20, 5, 14, 14);

            //Draw the handle
            System.Drawing.Drawing2D.SmoothingMode save = graphics.SmoothingMode;
            // The previous mode is saved first so it can be restored once the handle is drawn.
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            graphics.FillPath(brush, path);
            graphics.DrawPath(pen, path);

            //Draw the expand or collapse icon
            pen.Color = Color.FromArgb(128, Color.Navy);
            pen.Width = 2;
            PointF[] points;
            
            // Expanded uses y values 11, 8, 11, a caret pointing up; collapsed uses 8, 11, 8, a V
            // pointing down, both spanning x from Width-16 to Width-10.
            if (expand.Expanded)
            {
                points = new PointF[] { new PointF(group.Width - 16, 11), new PointF(group.Width - 13, 8), new PointF(group.Width - 10, 11) };
            }
            else
            {
                points = new PointF[] { new PointF(group.Width - 16, 8), new PointF(group.Width - 13, 11), new PointF(group.Width - 10, 8) };
            }

            graphics.DrawLines(pen, points);
            // The same chevron is drawn again 5 units lower, so two stacked chevrons fill y 8–16
            // inside the circle.
            points[0].Y += 5;
            points[1].Y += 5;
            points[2].Y += 5;
            graphics.DrawLines(pen, points);
            graphics.SmoothingMode = save;
            pen.Dispose();
            brush.Dispose();
            path.Dispose();
        }
        #endregion
    }
}
