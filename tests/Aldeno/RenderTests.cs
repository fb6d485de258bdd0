/*
 * Renders elements onto a 200×120 bitmap that is transparent before drawing, then reads back
 * single pixels to check clipping, shadows, group buttons, ports, markers and table group rows.
 * Each test gets a new bitmap and ControlRender. Drawing within one test lands on the same bitmap,
 * so a later check only looks where earlier drawing did not reach or was painted over. Calls to
 * TranslateTransform add up within a test.
 */
using System.Drawing;
using Aldeno.Diagramming;
using Aldeno.Diagramming.Forms;
using Aldeno.Diagramming.Forms.Rendering;
using Aldeno.Diagramming.sTableItems;
using Xunit;

namespace Enterprise.Tests.Aldeno
{
    public class RenderTests
    {
        /// <summary>
        /// Has no members of its own, so the drawing under test comes from MarkerBaseRender.
        /// </summary>
        private class ArrowRender : MarkerBaseRender
        {
        }

        private readonly Bitmap _bitmap = new Bitmap(200, 120);
        private readonly Graphics _graphics;
        private readonly ControlRender _render = new ControlRender();

        public RenderTests()
        {
            _graphics = Graphics.FromImage(_bitmap);
        }

        /// <summary>
        /// Flushes pending Graphics work first, so GetPixel sees everything drawn so far.
        /// </summary>
        private Color Pixel(int x, int y)
        {
            _graphics.Flush();
            return _bitmap.GetPixel(x, y);
        }

        /// <summary>
        /// Lets the ControlRender pick the renderer for the element, and draws with that same
        /// ControlRender as the context.
        /// </summary>
        private void Draw(IRenderable element)
        {
            _render.GetRenderer(element).RenderElement(element, _graphics, _render);
        }

        [Fact]
        public void ComplexShapesClipTheirChildrenToTheirOutline()
        {
            ComplexShape parent = new ComplexShape { Bounds = new RectangleF(0, 0, 50, 50), Clip = true };
            parent.Children.Add(new Solid { Bounds = new RectangleF(40, 40, 30, 30), BackColor = Color.Blue, BorderColor = Color.Blue });
            Draw(parent);
            // (45, 45) lies inside both the parent's 0..50 square and the child's 40..70 square.
            // (60, 60) lies only in the child, so with clipping on it stays transparent.
            Assert.Equal(Color.Blue.ToArgb(), Pixel(45, 45).ToArgb());
            Assert.Equal(0, Pixel(60, 60).A);

            parent.Clip = false;
            Draw(parent);
            Assert.Equal(Color.Blue.ToArgb(), Pixel(60, 60).ToArgb());
            // Drawing must leave the Graphics transform as it found it.
            Assert.True(_graphics.Transform.IsIdentity);

            // The shadow covers the parent's outline and the child's, and nothing else.
            _render.CurrentLayer = new Layer();
            // Shifting 100 to the right draws the shadow on an empty part of the bitmap. There,
            // (110, 10) falls under the parent, (160, 60) under the child, and (180, 20) under
            // neither.
            _graphics.TranslateTransform(100, 0);
            _render.GetRenderer(parent).RenderShadow(parent, _graphics, _render);
            Assert.Equal(Color.Gray.ToArgb(), Pixel(110, 10).ToArgb());
            Assert.Equal(Color.Gray.ToArgb(), Pixel(160, 60).ToArgb());
            Assert.Equal(0, Pixel(180, 20).A);
        }

        [Fact]
        public void GroupsShowTheExpandButton()
        {
            Group group = new Group { Bounds = new RectangleF(0, 0, 100, 60), BackColor = Color.LightGray };
            Draw(group);
            // While expanded, the button area near the group's top right corner is expected to be
            // white with a bluish chevron. Once collapsed, the chevron pixel turns white.
            Assert.Equal(Color.White.ToArgb(), Pixel(82, 12).ToArgb());
            Color chevron = Pixel(87, 8);
            Assert.True(chevron.B > chevron.R + 40, chevron.ToString());

            group.Expanded = false;
            Draw(group);
            Assert.Equal(Color.White.ToArgb(), Pixel(87, 8).ToArgb());
        }

        [Fact]
        public void PortsAreDrawnAtTheirOffsetWithTheTransformRestored()
        {
            Shape parent = new Shape { Bounds = new RectangleF(20, 20, 100, 100) };
            Port port = new Port(parent) { Bounds = new RectangleF(110, 60, 20, 20), BackColor = Color.Red };
            Draw(port);
            // The parent is at (20, 20) and the port's bounds at (110, 60). The red pixel expected
            // at (100, 50) lies up and to the left of those bounds, so the check pins the offset
            // the port renderer applies rather than Bounds alone.
            Assert.Equal(Color.Red.ToArgb(), Pixel(100, 50).ToArgb());
            Assert.True(_graphics.Transform.IsIdentity);

            port.DrawGradient = true;
            port.GradientColor = Color.Yellow;
            port.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            // A horizontal gradient from red towards yellow raises green a few pixels in. A
            // CustomBrush set afterwards is expected to win over both the colour and the gradient.
            Draw(port);
            Assert.True(Pixel(106, 50).G > 150);

            port.CustomBrush = Brushes.Lime;
            Draw(port);
            Assert.Equal(Color.Lime.ToArgb(), Pixel(100, 50).ToArgb());
        }

        [Fact]
        public void MarkersAndTheirSoftShadowsAreDrawn()
        {
            MarkerBase marker = new MarkerBase();
            ArrowRender renderer = new ArrowRender();
            // The translations add up: the marker is drawn at (50, 50), the hard shadow at (100,
            // 50) and the soft shadow at (150, 50), each checked 6 pixels below its origin. The
            // soft shadow must be almost transparent, with alpha from 1 to 20.
            _graphics.TranslateTransform(50, 50);
            renderer.RenderElement(marker, _graphics, _render);
            Assert.Equal(Color.Black.ToArgb(), Pixel(50, 56).ToArgb());

            _render.CurrentLayer = new Layer();
            _graphics.TranslateTransform(50, 0);
            renderer.RenderShadow(marker, _graphics, _render);
            _render.CurrentLayer.SoftShadows = true;
            _graphics.TranslateTransform(50, 0);
            renderer.RenderShadow(marker, _graphics, _render);
            Assert.Equal(255, Pixel(100, 56).A);
            Assert.InRange(Pixel(150, 56).A, 1, 20);
        }

        [Fact]
        public void TableGroupRowsShowTheirExpanderTextAndSelection()
        {
            TableGroup row = new TableGroup { Rectangle = new RectangleF(0, 0, 150, 20), Text = "Hello", Expanded = false };
            TableGroupRender renderer = new TableGroupRender();
            // Collapsed, the expander pixel at (9, 7) is dark, and some pixel in columns 20..59
            // must be dark text. Expanded, the same expander pixel must be light, and the
            // selection must paint at (2, 10).
            renderer.RenderElement(row, _graphics, _render);
            Assert.True(Pixel(9, 7).GetBrightness() < 0.6f);
            bool text = false;
            for (int x = 20; x < 60; x++)
                for (int y = 0; y < 20; y++)
                    text |= Pixel(x, y).GetBrightness() < 0.4f;
            Assert.True(text);

            row.Expanded = true;
            renderer.RenderElement(row, _graphics, _render);
            Assert.True(Pixel(9, 7).GetBrightness() > 0.6f);

            renderer.RenderSelection(row, _graphics, _render);
            Assert.NotEqual(0, Pixel(2, 10).A);
        }
    }
}
