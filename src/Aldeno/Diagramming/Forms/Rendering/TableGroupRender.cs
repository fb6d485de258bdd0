/*
 * Draws a table group row in three layers: a half-transparent background fill, an 11-pixel expand
 * box with a gradient and a plus or minus sign, and the group's text to the right of the box, all
 * shifted by the item's indent. Colors pass through the render's AdjustColor with the owning
 * table's opacity, or 100 when the group has no table. RenderSelection draws a separate outline
 * over the same row. Both methods put back the graphics smoothing mode they change.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Aldeno.Diagramming.Forms;

namespace Aldeno.Diagramming.Forms.Rendering
{
    /// <summary>
    /// Delegate rendering onto the supplied graphics object
    /// </summary>
    public class TableGroupRender : TableItemRender
    {
		public override void RenderElement(IRenderable element, Graphics graphics, Aldeno.Diagramming.Forms.Rendering.Render render)
		{
			// Callers pass only TableGroup items here; with any other element the cast yields null
			// and the next line fails.
			sTableItems.TableGroup item = element as sTableItems.TableGroup;
			Forms.Design.Table table = item.Table;

			byte opacity = 100;
			if (table != null) opacity = table.Opacity;

			SolidBrush backBrush = new SolidBrush(render.AdjustColor(item.Backcolor, 1,opacity));
			// Halves whatever alpha AdjustColor produced, so an adjusted alpha of 200 becomes 100
			// and the fill is never more than half opaque.
			backBrush.Color = Color.FromArgb(backBrush.Color.A / 2, backBrush.Color);
			graphics.FillRectangle(backBrush, item.Rectangle);
			backBrush.Dispose();

			#region expand
			SmoothingMode mode = graphics.SmoothingMode;
			graphics.SmoothingMode = SmoothingMode.HighQuality;

			// The box sits 4 px right of the indent and 4 px below the row top. Being 11 px wide,
			// its right edge is at 15 + indent, which leaves a gap before the text starting at 20
			// + indent.
			RectangleF bounds = new RectangleF(4 + item.Indent, item.Rectangle.Top + 4, 11, 11);
			LinearGradientBrush expandBrush = new LinearGradientBrush(bounds, Color.FromArgb(255, Color.White), Color.FromArgb(255, 166, 176, 185), LinearGradientMode.Vertical );

			//draw background
			graphics.FillRectangle(expandBrush, bounds);
			Pen p = new Pen(Color.FromArgb(128, Color.Gray), 1);
			graphics.DrawRectangle(p, bounds.X, bounds.Y, bounds.Width, bounds.Height);
			p.Color = Color.FromArgb(128, Color.Black);
			p.Width = 2;

			//draw cross
			graphics.DrawLine(p, bounds.X + 2, bounds.Y + 5.5f, bounds.X + 9, bounds.Y + 5.5f);
			// The horizontal bar is always drawn, and the vertical bar only when collapsed, so a
			// collapsed group shows a plus and an expanded one a minus. Both bars cross at 5.5 px,
			// the middle of the 11 px box.
			if (!item.Expanded) graphics.DrawLine(p, bounds.X + 5.5f, bounds.Y + 2, bounds.X + 5.5f, bounds.Y + 9);
			expandBrush.Dispose();
			p.Dispose();
			#endregion

			//Draw text
			graphics.SmoothingMode = mode;
			// Smoothing is restored before the text. The text rectangle runs from 20 + indent to
			// the row's right edge at full row height, and the format centres it vertically
			// without wrapping.
			RectangleF textBounds = new RectangleF(20 + item.Indent, item.Rectangle.Top, item.Rectangle.Width - 20 - item.Indent, item.Rectangle.Height);

			backBrush = new SolidBrush(render.AdjustColor(item.Forecolor, 1, opacity));
			StringFormat format = new StringFormat();
			format.LineAlignment = StringAlignment.Center;
			format.FormatFlags = StringFormatFlags.NoWrap;
			graphics.DrawString(item.Text, Aldeno.Diagramming.Forms.Singleton.Instance.GetFont(item.FontName, item.FontSize, item.FontStyle), backBrush, textBounds, format);
			backBrush.Dispose();
			format.Dispose();

		}

        //Selection
        public override void RenderSelection( IRenderable element, Graphics graphics, Aldeno.Diagramming.Forms.ControlRender render)
        {
			sTableItems.TableGroup item = element as sTableItems.TableGroup;

			//store the old smoothingmode
			SmoothingMode mode = graphics.SmoothingMode;
			// Turns anti-aliasing off so the outline is drawn aliased, then restores the caller's
			// mode afterwards.
			graphics.SmoothingMode = SmoothingMode.None;

			Pen selectionPen = Singleton.Instance.SelectionPen;

			//Draw selection box
			RectangleF selectionRectangle = new RectangleF(item.Rectangle.X + 2, item.Rectangle.Y, item.Rectangle.Width - 4, item.Rectangle.Height);
			// The outline is inset 2 px on the left and right and keeps the full height, so a row
			// at X = 0 with width 200 gets an outline at X = 2 with width 196.
			graphics.DrawRectangle(selectionPen, selectionRectangle.X, selectionRectangle.Y, selectionRectangle.Width, selectionRectangle.Height);

			graphics.SmoothingMode = mode;
        }
    }
}
