/*
 * Moves a set of diagram elements by an offset held in Dx and Dy, and undoes or redoes that move.
 * Translate first asks the controller to bounds-check the offset. It then lets the first shape
 * that snaps to a new position adjust the offset for every element. Finally it repositions each
 * visible shape, port and link kind. Shapes, ports, connectors and plain links are placed from
 * their ActionElement's position plus the offset. Curve control points and the endpoints of
 * ComplexLine and Curve are shifted from their current positions. Undo runs the same path with the
 * offset negated.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Aldeno.Diagramming
{
    /// <summary>
    /// Represents a command which can be executed by a CommandStack to undo
    /// and redo the translate (move) event.
    /// </summary>
    public class TranslateCommand : TransformCommand
    {
        //Private instance variables
        private float _dx;
        /// <summary>
        /// Translate can change Dx and Dy when a shape snaps, and Undo negates them only for the
        /// duration of its own call.
        /// </summary>
        private float _dy;

        #region Constructors and Destructors
        
        /// <summary>
        /// Initializes a new instance of the TranslateCommand class.
        /// </summary>
        public TranslateCommand(Controller controller) : base(controller) { }
        #endregion

        #region Interfaces
        
        /// <summary>
        /// Gets or sets the change of location in horizontal floating point units.
        /// </summary>
        public float Dx
        {
            get
            {return _dx;}
            set
            {_dx = value;}
        }

        /// <summary>
        /// Gets or sets the change of location in vertical floating point units.
        /// </summary>
        public float Dy
        {
            get
            {return _dy;}
            set
            {_dy = value;}
        }

        /// <summary>
        /// Translates an elements collection by the distance provided by Dx and Dy.
        /// </summary>
        public virtual void Translate()
        {
            //Check within diagram
            // Only whether the result is empty is used. An empty result ends the move with nothing
            // changed, and Dx and Dy keep their requested values.
            SizeF checkSize = Controller.BoundsCheck(Elements, new SizeF(Dx, Dy));

            if (checkSize.IsEmpty) return;
            // Only the first visible, movable, snapping shape whose snapped location differs from
            // the requested one changes the offset. Every later element uses that changed offset.
            bool docked = false;

            //Set the diff vectors
            SetVectors(null);

            //Check Grids
            foreach (Element element in Elements)
            {
                if (element.Visible)
                {
                    if (element is Shape)
                    {
                        Shape shape = element as Shape;
                        Shape action = shape.ActionElement as Shape;

                        if (shape.AllowMove && shape.AllowSnap)
                        {
                            PointF location = Geometry.CombinePoint(action.Location, new PointF(Dx, Dy));
                            PointF snapLocation = Controller.SnapToLocation(location, shape.Size, this);

                            if (!docked && !location.Equals(snapLocation))
                            {
                                // The offset is shifted by the snap correction. With Dx 7 and an
                                // action X of 100, location.X is 107. If the snap gives 110, Dx
                                // becomes 7 + 110 - 107 = 10.
                                Dx = (Dx + snapLocation.X) - location.X;
                                Dy = (Dy + snapLocation.Y) - location.Y;
                                docked = true;
                            }
                        }
                    }
                }
            }
            
            //Move elements
            foreach (Element element in Elements)
            {
                if (element.Visible)
                {
                    if (element is Shape)
                    {
                        Shape shape = element as Shape;
                        Shape action = shape.ActionElement as Shape;

                        //Move shape
                        if (shape.AllowMove)
                        {
                            PointF location = Geometry.CombinePoint(action.Location, new PointF(Dx, Dy));
                            shape.Location = location;
                        }
                        
                        // If the model has a route, it is reformed after each shape, whether or
                        // not that shape moved.
                        if (Controller.Model.Route != null)Controller.Model.Route.Reform();
                    }
                    if (element is Port)
                    {
                        Port port = element as Port;
                        Port action = element.ActionElement as Port;

                        if (port.AllowMove)
                        {
                            PointF point = new PointF(action.X + Dx, action.Y + Dy);
                            // When the shifted point falls inside the parent, it is first passed
                            // through Parent.Forward. Intercept on the parent then gives the
                            // port's final location.
                            if (port.Parent.Contains(point)) point = port.Parent.Forward(point);                            
                            port.Location = port.Parent.Intercept(point);
                        }

                        if (Controller.Model.Route != null) Controller.Model.Route.Reform();
                    }
                    if (element is Link)
                    {
                        if (element is ComplexLine)
                        {
                            ComplexLine line = element as ComplexLine;
                            ComplexLine action = element.ActionElement as ComplexLine;
                            Segment newSegment = null;
                            Segment oldSegment = null;

                            //Move line
                            if (action.AllowMove)
                            {
                                // Each segment's start is moved unless the matching segment in the
                                // action copy is docked. After the loop, newSegment and oldSegment
                                // refer to the last segment, whose End is handled separately.
                                for (int i = 0; i < line.Segments.Count; i++)
                                {
                                    newSegment = line.Segments[i];
                                    oldSegment = action.Segments[i];
                                    if (!oldSegment.Start.Docked)
                                    {
                                        newSegment.Start.Move(Dx, Dy);
                                    }
                                }
                                if (!oldSegment.End.Docked) newSegment.End.Move(Dx, Dy);
                            }
                        }
                        else if (element is Curve)
                        {
                            Curve curve = (Curve)element;
                            Curve action = (Curve)curve.ActionElement;

                            //Move line
                            if (action.AllowMove)
                            {
                                // A docked end moves only when neither the shape it is docked to
                                // nor its port's parent is selected. A free end always moves by
                                // the offset.
                                if (action.Start.Docked)
                                {
                                    if (!(action.Start.Shape != null && action.Start.Shape.Selected) && !(action.Start.Port != null && action.Start.Port.Parent.Selected)) curve.Start.Move(Dx, Dy);
                                }
                                else curve.Start.Move(Dx, Dy);

                                if (action.End.Docked)
                                {
                                    if (!(action.End.Shape != null && action.End.Shape.Selected) && !(action.End.Port != null && action.End.Port.Parent.Selected)) curve.End.Move(Dx, Dy);
                                }
                                else curve.End.Move(Dx, Dy);


                                // The new array takes its size from the action's control points,
                                // but its values come from the curve's current points plus the
                                // offset. The whole array is then assigned back.
                                PointF[] points = new PointF[action.ControlPoints.GetUpperBound(0) + 1];
                                for (int i = 0; i <= action.ControlPoints.GetUpperBound(0); i++)
                                {
                                    points[i] = new PointF(curve.ControlPoints[i].X + Dx, curve.ControlPoints[i].Y + Dy);
                                }

                                curve.ControlPoints = points;
                            }                    
                        }
                        else if (element is Connector)
                        {
                            Connector connector = (Connector)element;
                            Connector action = (Connector)connector.ActionElement;

                            //Move line
                            if (action.AllowMove && !action.Start.Docked && !action.End.Docked)
                            {
                                Aldeno.Diagramming.Collections.List<PointF> points = new Aldeno.Diagramming.Collections.List<PointF>();

                                foreach(PointF point in action.Points)
                                {
                                    points.Add(new PointF(point.X + Dx, point.Y + Dy));
                                }

                                connector.SetPoints(points);
                                connector.DrawPath();
                            }  
                        }
                        else
                        {
                            Link link = (Link)element;
                            Link action = (Link)link.ActionElement;

                            //Move line
                            if (action.AllowMove)
                            {
                                // Only free ends are repositioned, each from the action copy's end
                                // location plus the offset. A docked end keeps its place.
                                if (!action.Start.Docked) link.Start.Location = Geometry.CombinePoint(action.Start.Location, new PointF(Dx, Dy));
                                if (!action.End.Docked) link.End.Location = Geometry.CombinePoint(action.End.Location, new PointF(Dx, Dy));
                                link.DrawPath();
                            }   
                        }  
                    }
                }
            }
        }        

        #endregion

        #region ICommand
        
        /// <summary>
        /// Returns the diagram to a previous state.
        /// </summary>
        public override void Undo()
        {
            // The negated offset moves the elements back. The finally block restores the original
            // signs even if Translate or Execute throws, so a later Redo applies the original
            // offset again.
            Dx = - Dx;
            Dy = - Dy;

            try
            {
                Translate();
                Execute();
            }
            finally
            {
                Dx = - Dx;
                Dy = - Dy;
            }
        }

        /// <summary>
        /// Restores the diagram to the working state.
        /// </summary>
        public override void Redo()
        {
            // Reapplies the stored offset, including any snap adjustment saved from the earlier
            // Translate.
            Translate();
            Execute();
        }
        
        #endregion
    }
}
