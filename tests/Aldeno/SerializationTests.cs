/*
 * Round-trips diagram objects through BinaryFormatter with serialization surrogates, and checks
 * the text form used for points and sizes. Each round trip registers only the surrogates the test
 * passes, serializes into memory and reads the graph back.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Aldeno.Diagramming;
using Aldeno.Diagramming.Flowcharting;
using Aldeno.Diagramming.Serialization;
using Xunit;

namespace Enterprise.Tests.Aldeno
{
    public class SerializationTests
    {
        /// <summary>
        /// Takes the extra arguments as pairs, each a Type followed by its ISerializationSurrogate,
        /// so their count must be even. Each pair is registered for the same all-states context the
        /// formatter uses.
        /// </summary>
        private static T RoundTrip<T>(T graph, params object[] typesAndSurrogates)
        {
            SurrogateSelector selector = new SurrogateSelector();
            StreamingContext context = new StreamingContext(StreamingContextStates.All);
            for (int i = 0; i < typesAndSurrogates.Length; i += 2)
                selector.AddSurrogate((System.Type)typesAndSurrogates[i], context, (ISerializationSurrogate)typesAndSurrogates[i + 1]);
            BinaryFormatter formatter = new BinaryFormatter(selector, context);
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, graph);
            // Rewinds to the start; otherwise Deserialize would begin reading at the end of what
            // was just written.
            stream.Position = 0;
            return (T)formatter.Deserialize(stream);
        }

        [Fact]
        public void LinksAndTheirEndsRoundTrip()
        {
            Link link = new Link { AllowMove = false, Selected = true, LineJoin = LineJoin.Bevel, Interaction = UserInteraction.Move, ZOrder = 4 };
            link.Start = new Origin { Location = new PointF(1.5f, 2), Marker = new MarkerBase(), AllowMove = false };
            link.End = new Origin { Location = new PointF(30, 40) };

            // Every property set above is expected back, and Visible, which was never set, must
            // come back true. An end without a marker must stay null.
            Link back = RoundTrip(link, typeof(Link), new LinkSerialize(), typeof(Origin), new OriginSerialize());

            Assert.False(back.AllowMove);
            Assert.True(back.Selected);
            Assert.Equal(LineJoin.Bevel, back.LineJoin);
            Assert.Equal(UserInteraction.Move, back.Interaction);
            Assert.Equal(4, back.ZOrder);
            Assert.True(back.Visible);
            Assert.Equal(new PointF(1.5f, 2), back.Start.Location);
            Assert.False(back.Start.AllowMove);
            Assert.NotNull(back.Start.Marker);
            Assert.Null(back.End.Marker);
            // The path is rebuilt with DrawPath before its points are compared.
            back.DrawPath();
            Assert.Equal(new[] { new PointF(1.5f, 2), new PointF(30, 40) }, back.Path.PathPoints);
        }

        [Fact]
        public void CollectionsKeepTheirModelAndFlowchartsTheirLayout()
        {
            Model model = new Model { Route = new Route() };
            // The empty Lines collection is expected to come back with its Model, and that Model
            // with its Route.
            Lines back = RoundTrip(new Lines(model), typeof(Lines), new ElementsSerialize<Line>());
            Assert.NotNull(back.Model.Route);
            Assert.Equal(0, back.Values.Count);

            Flowchart flowchart = new Flowchart { Orientation = (FlowchartOrientation)1, Spacing = new SizeF(20.5f, 30) };
            Flowchart chart = RoundTrip(flowchart, typeof(Flowchart), new FlowchartSerialize());
            Assert.Equal((FlowchartOrientation)1, chart.Orientation);
            Assert.Equal(new SizeF(20.5f, 30), chart.Spacing);
        }

        [Fact]
        public void PointsAndSizesAreWrittenAsInvariantText()
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE writes one and a half as 1,5, so this culture shows whether the text ignores
            // the current culture. In the expected text the dot is the decimal mark and the comma
            // separates X from Y.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.Equal("1.5,-2", Serialize.AddPointF(new PointF(1.5f, -2)));
                Assert.Equal(new PointF(1.5f, -2), Serialize.GetPointF("1.5,-2"));
                Assert.Equal(new SizeF(20.5f, 30), Serialize.GetSizeF(Serialize.AddSizeF(new SizeF(20.5f, 30))));
            }
            finally
            {
                // Restores the culture even when an assertion fails, so later tests run in the
                // culture they started with.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
