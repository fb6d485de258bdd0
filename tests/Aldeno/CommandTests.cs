/*
 * Runs diagram commands against one Controller with a 10×10 grid. A helper fills a
 * TranslateCommand with elements and runs it. The tests check grid snapping and undo/redo, refusal
 * of a move that would leave the diagram's bounds, and how each kind of line follows an offset.
 * They also check that a port stays on its parent's outline, that property snapshots are restored,
 * and that a routed connector follows a moved shape.
 */
using System.Drawing;
using System.Linq;
using Aldeno.Diagramming;
using Aldeno.Diagramming.Collections;
using Xunit;

namespace Enterprise.Tests.Aldeno
{
    public class CommandTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own Controller. A test
        /// that sets Bounds or clears GridSize does not affect the others. The 10×10 grid applies
        /// unless a test sets GridSize to SizeF.Empty.
        /// </summary>
        private readonly Controller _controller = new Controller(new Model()) { GridSize = new SizeF(10, 10) };

        /// <summary>
        /// Fills a TranslateCommand with the elements and runs Translate once. The command is
        /// returned so a test can read the Dx it ended with or call Undo and Redo on it.
        /// </summary>
        private TranslateCommand Move(float dx, float dy, params Element[] elements)
        {
            TranslateCommand command = new TranslateCommand(_controller) { Dx = dx, Dy = dy };
            foreach (Element element in elements)
                command.Elements.Add(element);
            command.Translate();
            return command;
        }

        [Fact]
        public void ShapesSnapToTheGridAndMovesUndoAndRedo()
        {
            Shape shape = new Shape { Bounds = new RectangleF(100, 100, 40, 30) };
            // 100 + 13 = 113 snaps to 110 on the 10-wide grid, and the command's Dx is expected to
            // read the snapped 10 afterwards; that is the step Undo and Redo replay.
            TranslateCommand command = Move(13, 0, shape);
            Assert.Equal(new PointF(110, 100), shape.Location);
            Assert.Equal(10, command.Dx);

            command.Undo();
            Assert.Equal(new PointF(100, 100), shape.Location);
            command.Redo();
            Assert.Equal(new PointF(110, 100), shape.Location);
        }

        [Fact]
        public void AMoveOutOfTheDiagramChangesNothing()
        {
            _controller.Bounds = new RectangleF(0, 0, 200, 200);
            Shape shape = new Shape { Bounds = new RectangleF(100, 100, 40, 30) };
            Link link = new Link { Start = new Origin { Location = new PointF(0, 0) }, End = new Origin { Location = new PointF(10, 0) } };
            // The shape's right edge would reach 100 + 40 + 70 = 210, past the 200-wide bounds, so
            // the whole move is expected to be dropped: neither the shape nor the link moves, and
            // Dx keeps the requested 70.
            TranslateCommand command = Move(70, 0, shape, link);
            Assert.Equal(new PointF(100, 100), shape.Location);
            Assert.Equal(new PointF(0, 0), link.Start.Location);
            Assert.Equal(70, command.Dx);
        }

        [Fact]
        public void UndockedLinesMoveByTheOffsetAndAreRedrawn()
        {
            _controller.GridSize = SizeF.Empty;
            Link link = new Link { Start = new Origin { Location = new PointF(0, 0) }, End = new Origin { Location = new PointF(50, 0) } };
            Link docked = new Link { Start = new Origin { Location = new PointF(0, 0), Shape = new Shape() }, End = new Origin { Location = new PointF(50, 0) } };
            Connector connector = new Connector { Start = new Origin { Location = new PointF(0, 0) }, End = new Origin { Location = new PointF(40, 20) } };
            connector.CalculateRoute();
            ComplexLine complex = new ComplexLine();
            Origin middle = new Origin { Location = new PointF(5, 5) };
            complex.Segments.Add(new Segment(new Origin { Location = PointF.Empty }, middle));
            complex.Segments.Add(new Segment(middle, new Origin { Location = new PointF(9, 9) }));
            Curve curve = new Curve { Start = new Origin { Location = PointF.Empty }, End = new Origin { Location = new PointF(30, 0) }, ControlPoints = new[] { new PointF(10, 10), new PointF(20, 10) } };

            // With no grid, each free end moves by exactly (10, 5), so the link's (50, 0) becomes
            // (60, 5). The docked start, tied to a shape, stays at (0, 0), and the connector's
            // expected points are its route shifted by the offset. The origin shared by both
            // segments of the ComplexLine moves only once, from (5, 5) to (15, 10), and the
            // curve's control points shift as well.
            Move(10, 5, link, docked, connector, complex, curve);

            Assert.Equal(new[] { new PointF(10, 5), new PointF(60, 5) }, link.Path.PathPoints);
            Assert.Equal(new PointF(0, 0), docked.Start.Location);
            Assert.Equal(new PointF(60, 5), docked.End.Location);
            Assert.Equal(new[] { new PointF(10, 5), new PointF(30, 5), new PointF(30, 25), new PointF(50, 25) }, connector.Path.PathPoints);
            Assert.Equal(new[] { new PointF(10, 5), new PointF(15, 10), new PointF(19, 14) }, complex.Segments.Select(s => s.Start.Location).Concat(new[] { complex.Segments[1].End.Location }));
            Assert.Equal(new[] { new PointF(20, 15), new PointF(30, 15) }, curve.ControlPoints);
            Assert.Equal(new PointF(40, 5), curve.End.Location);
        }

        [Fact]
        public void APortMovesOnceAlongItsParentsOutline()
        {
            Shape parent = new Shape { Bounds = new RectangleF(100, 100, 100, 100) };
            // The port sits on the parent's right edge, at x = 200 of the 100..200 span.
            Port port = new Port(parent) { Bounds = new RectangleF(200, 140, 10, 10) };
            // A move along the edge takes y from 140 to 150. The later move of -30 in x, away from
            // the outline, is expected to leave the port where it is.
            Move(0, 10, port);
            Assert.Equal(new PointF(200, 150), port.Location);

            Move(-30, 0, port);
            Assert.Equal(new PointF(200, 150), port.Location);
        }

        [Fact]
        public void PropertyChangesUndoAndRedo()
        {
            Shape first = new Shape { BackColor = Color.Red };
            // The command is created before the change, so Undo returns to the colour it saw then,
            // and Redo returns to the later one.
            PropertyCommand command = new PropertyCommand(first, _controller);
            first.BackColor = Color.Blue;
            command.Undo();
            Assert.Equal(Color.Red, first.BackColor);
            command.Redo();
            Assert.Equal(Color.Blue, first.BackColor);

            Shape second = new Shape { Opacity = 50 };
            ElementList both = new ElementList(true) { first, second };
            // On a list, a single Undo is expected to restore each element's earlier value: Blue
            // for the first shape (left there by the earlier Redo) and 50 for the second shape's
            // Opacity.
            PropertyCommand listCommand = new PropertyCommand(both, _controller);
            first.BackColor = Color.Green;
            second.Opacity = 80;
            listCommand.Undo();
            Assert.Equal(Color.Blue, first.BackColor);
            Assert.Equal(50, second.Opacity);
        }

        [Fact]
        public void TheRouteKeepsDockedConnectorsOnTheirShapes()
        {
            _controller.GridSize = SizeF.Empty;
            _controller.Model.Route = new Route();
            Shape from = new Shape { Bounds = new RectangleF(0, 0, 20, 20) };
            Shape to = new Shape { Bounds = new RectangleF(100, 0, 20, 20) };
            Connector connector = new Connector { Start = new Origin { Shape = from }, End = new Origin { Shape = to } };
            _controller.Model.Route.Connectors.Add(connector);

            // Moving the end shape 30 down should make the route run again. The new route leaves
            // from's right edge at x = 20 and turns at x = 60, halfway to to's left edge at x =
            // 100. The stored Points and the drawn path must agree.
            Move(0, 30, to);

            Assert.Equal(new[] { new PointF(20, 13), new PointF(60, 13), new PointF(60, 37), new PointF(100, 37) }, connector.Points);
            Assert.Equal(connector.Points, connector.Path.PathPoints);
        }
    }
}
