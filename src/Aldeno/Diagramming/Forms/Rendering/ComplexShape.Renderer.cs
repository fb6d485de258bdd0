/*
 * Draws a composite shape in three passes (element, shadow and action), each time drawing the
 * shape itself through the base renderer and then drawing every entry of its RenderList with the
 * renderer that the Render looks up for that child. When the shape's Clip flag is set, the
 * graphics clip is narrowed to the shape's outline path while the children are drawn and put back
 * afterwards. Each child is drawn in its own local coordinates by moving the origin to the child's
 * bounds position and then moving it back. The three methods follow the same sequence and differ
 * only in which renderer method they call.
 */
using System.Drawing;
using Aldeno.Diagramming;

namespace Aldeno.Diagramming.Forms.Rendering
{
    public class ComplexShapeRender : ShapeRender
    {
        public override void RenderElement(IRenderable element, Graphics graphics, Render render)
        {
            ComplexShape complexShape = element as ComplexShape;

            // The shape itself is drawn before any clipping is applied, so only the children are
            // confined to its outline.
            base.RenderElement(element, graphics, render);

            //Clip parent
            Region saveClip = null;

            if (complexShape.Clip)
            {
                // The outline comes from GetPath, so children are cut to the shape's actual form
                // rather than to its bounding rectangle.
                Region clip = new Region(complexShape.GetPath());
                saveClip = graphics.Clip;
                // Intersect keeps any clip already in effect, so a complex shape nested inside
                // another clipping shape narrows the visible area further instead of widening it.
                graphics.SetClip(clip, System.Drawing.Drawing2D.CombineMode.Intersect);
                clip.Dispose();
            }

            if (complexShape.Children != null)
            {
                // Children are drawn in RenderList order, so later entries paint over earlier
                // ones.
                foreach (Solid child in complexShape.RenderList)
                {
                    // Moving the origin to the child's position lets the child draw in local
                    // coordinates, e.g. a child at (10, 20) draws its point (0, 0) at (10, 20) in
                    // the parent.
                    graphics.TranslateTransform(child.Bounds.X, child.Bounds.Y);
                    // The renderer is looked up for each child, so children of different types,
                    // including nested complex shapes, are drawn by their own renderers.
                    IFormsRenderer renderer = render.GetRenderer(child);
                    renderer.RenderElement(child, graphics, render);
                    // Undoing the offset after each child stops offsets from adding up across
                    // siblings.
                    graphics.TranslateTransform(-child.Bounds.X, -child.Bounds.Y);
                }
            }

            //Unclip
            if (complexShape.Clip) { graphics.Clip = saveClip; saveClip.Dispose(); }

        }

        public override void RenderShadow(IRenderable element, Graphics graphics, Render render)
        {
            ComplexShape complexShape = element as ComplexShape;

            // The shadow pass follows the same order as the element pass: the shape's own shadow
            // first, then the children's shadows inside the same clip.
            base.RenderShadow(element, graphics, render);

            //Clip parent
            Region saveClip = null;

            if (complexShape.Clip)
            {
                Region clip = new Region(complexShape.GetPath());
                saveClip = graphics.Clip;
                graphics.SetClip(clip, System.Drawing.Drawing2D.CombineMode.Intersect);
                clip.Dispose();
            }

            if (complexShape.Children != null)
            {
                foreach (Solid child in complexShape.RenderList)
                {
                    graphics.TranslateTransform(child.Bounds.X, child.Bounds.Y);
                    IFormsRenderer renderer = render.GetRenderer(child);
                    renderer.RenderShadow(child, graphics, render);
                    graphics.TranslateTransform(-child.Bounds.X, -child.Bounds.Y);
                }
            }

            //Unclip
            if (complexShape.Clip) { graphics.Clip = saveClip; saveClip.Dispose(); }

        }

        public override void RenderAction(IRenderable element, Graphics graphics, ControlRender render)
        {
            ComplexShape complexShape = element as ComplexShape;

            // The ControlRender is passed on so that each child's action rendering gets the same
            // control context.
            base.RenderAction(element, graphics, render);

            //Clip parent
            Region saveClip = null;

            if (complexShape.Clip)
            {
                Region clip = new Region(complexShape.GetPath());
                saveClip = graphics.Clip;
                graphics.SetClip(clip, System.Drawing.Drawing2D.CombineMode.Intersect);
                clip.Dispose();
            }

            if (complexShape.Children != null)
            {
                foreach (Solid child in complexShape.RenderList)
                {
                    graphics.TranslateTransform(child.Bounds.X, child.Bounds.Y);
                    IFormsRenderer renderer = render.GetRenderer(child);
                    renderer.RenderAction(child, graphics, render);
                    graphics.TranslateTransform(-child.Bounds.X, -child.Bounds.Y);
                }
            }

            //Unclip
            if (complexShape.Clip) { graphics.Clip = saveClip; saveClip.Dispose(); }

        }
    }
}
