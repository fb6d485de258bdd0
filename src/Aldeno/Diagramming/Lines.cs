/*
 * Holds the lines of a model. When a line is inserted, it gets the base insertion, a route for
 * connectors that have none, and then a drawn path.
 */
using System.Drawing.Drawing2D;

namespace Aldeno.Diagramming
{
    /// <summary>
    /// A lines collection
    /// </summary>
    public class Lines : Collections.Elements<Line>
    {

        public Lines(Model model)
            : base(model)
        {
        }

        internal Lines()
            : base()
        {
        }

        protected internal override void ElementInsert(Line line)
        {

            base.ElementInsert(line);

            if (line is Connector)
            {
                Connector connector = line as Connector;
                // The route is calculated only when Points is null, so a connector inserted with
                // points keeps them. It runs before DrawPath.
                if (connector.Points == null) connector.CalculateRoute();
            }

            line.DrawPath();

        }

    }

}
