/*
 * Checks diagram pieces outside any command: the block outline of a two-point BlockLine, a copy
 * made through the Clipboard, routing of connectors added to a Lines collection, and the order
 * RenderListComparer gives. Points taken from paths are compared with Near because path
 * coordinates are floats.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using Aldeno.Diagramming;
using Aldeno.Diagramming.Collections;
using Xunit;

namespace Enterprise.Tests.Aldeno
{
    public class DiagramTests
    {
        /// <summary>
        /// Treats two points as equal when each coordinate differs by less than 0.01.
        /// </summary>
        private static bool Near(PointF a, PointF b)
        {
            return System.Math.Abs(a.X - b.X) < 0.01 && System.Math.Abs(a.Y - b.Y) < 0.01;
        }

        [Fact]
        public void BlockPathPointsFromTheFirstPointToTheSecond()
        {
            BlockLine line = new BlockLine();
            line.Points.Add(new PointF(0, 0));
            line.Points.Add(new PointF(30, 40));
            PointF[] points = line.GetBlockPath().PathPoints;
            // The outline must reach the second point, and its first and last path points must be
            // symmetric about the first point, here (0, 0).
            Assert.Contains(points, p => Near(p, new PointF(30, 40)));
            Assert.True(Near(new PointF((points[0].X + points[points.Length - 1].X) / 2, (points[0].Y + points[points.Length - 1].Y) / 2), PointF.Empty));

            // Moving both points by (10, 10) keeps the same difference of (30, 40), and the
            // outline is still expected to contain (30, 40), so it is built relative to the first
            // point.
            line.Points[0] = new PointF(10, 10);
            line.Points[1] = new PointF(40, 50);
            Assert.Contains(line.GetBlockPath().PathPoints, p => Near(p, new PointF(30, 40)));
        }

        [Fact]
        public void ClipboardGivesBackACopyWithFreshLinkPaths()
        {
            Elements elements = new Elements();
            elements.Add(new Shape { Bounds = new RectangleF(10, 10, 50, 40) });
            Link link = new Link { Start = new Origin { Location = new PointF(0, 0) }, End = new Origin { Location = new PointF(80, 20) } };
            elements.Add(link);

            // One Clipboard writes and a fresh one reads back, so the check covers a real copy and
            // not a shared reference. ResolveItems is called before the elements are read.
            new Clipboard { Elements = elements }.Write();
            Clipboard clipboard = new Clipboard();
            clipboard.Read();
            clipboard.ResolveItems();

            Assert.NotSame(elements, clipboard.Elements);
            Assert.Equal(2, clipboard.Elements.Values.Count);
            Assert.Equal(new RectangleF(10, 10, 50, 40), clipboard.Elements.Values.OfType<Shape>().Single().Bounds);
            Link pasted = clipboard.Elements.Values.OfType<Link>().Single();
            // The pasted link's path must already hold its two end points without a DrawPath call.
            Assert.Equal(new[] { new PointF(0, 0), new PointF(80, 20) }, pasted.Path.PathPoints);
        }

        [Fact]
        public void InsertedConnectorsWithoutPointsAreRouted()
        {
            Lines lines = new Lines(new Model());
            Connector routed = new Connector { Start = new Origin { Location = new PointF(0, 0) }, End = new Origin { Location = new PointF(100, 50) } };
            Connector given = new Connector();
            List<PointF> points = new List<PointF> { new PointF(1, 1), new PointF(9, 9) };
            given.SetPoints(points);

            // Add is expected to route the connector that has no points, from (0, 0) to (100, 50)
            // with its turn at x = 50. The other connector must keep its own list as the same
            // instance.
            lines.Add(routed);
            lines.Add(given);

            Assert.Equal(new[] { new PointF(0, 0), new PointF(50, 0), new PointF(50, 50), new PointF(100, 50) }, routed.Points);
            Assert.Equal(routed.Points, routed.Path.PathPoints);
            Assert.Same(points, given.Points);
            Assert.Equal(new[] { new PointF(1, 1), new PointF(9, 9) }, given.Path.PathPoints);
            Assert.Equal(2, lines.Values.Count);
        }

        [Fact]
        public void RenderOrderPutsHigherZFirstAndTheSelectedLastAmongEquals()
        {
            Shape selected = new Shape { ZOrder = 2, Selected = true };
            Shape[] shapes = { new Shape { ZOrder = 1 }, selected, new Shape { ZOrder = 3 }, new Shape { ZOrder = 2 } };
            System.Collections.Generic.List<Element> list = new System.Collections.Generic.List<Element>(shapes);
            // A higher ZOrder sorts first, and of the two shapes with ZOrder 2 the selected one
            // goes after, at index 2. Compare gives 0 for the same shape and for two selected
            // shapes of equal ZOrder.
            list.Sort(new RenderListComparer());
            Assert.Equal(new[] { 3, 2, 2, 1 }, list.Select(e => e.ZOrder));
            Assert.Same(selected, list[2]);
            RenderListComparer comparer = new RenderListComparer();
            Assert.Equal(0, comparer.Compare(shapes[3], shapes[3]));
            Assert.Equal(0, comparer.Compare(selected, new Shape { ZOrder = 2, Selected = true }));
        }
    }
}
