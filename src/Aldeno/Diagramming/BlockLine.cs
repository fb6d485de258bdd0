using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Imaging;

namespace Aldeno.Diagramming
{
    public class BlockLine : Link
    {
          /// <summary>
          /// Builds an arrow inside a 100 by 100 box, then fits it between the first two points, so
          /// Points needs at least two entries.
          /// </summary>
          public virtual GraphicsPath GetBlockPath()
        {
            PointF start = this.Points[0];
            PointF end = this.Points[1];

            GraphicsPath blockpath = new GraphicsPath();

            // Create the basic shape
            RectangleF rectangle = Geometry.CreateRectangle(start, end);
            blockpath.AddLine(0, 30, 60, 30);
            blockpath.AddLine(60, 30, 60, 0);
            blockpath.AddLine(60, 0, 100, 50);
            blockpath.AddLine(100, 50, 60, 100);
            blockpath.AddLine(60, 100, 60, 70);
            blockpath.AddLine(60, 70, 0, 70);
            blockpath.CloseFigure();

            // Move the whole shape up by half a unit (make it centre at 0,0)
            Matrix matrix = new Matrix();
            // Puts the shaft's midline on y = 0 so it later lands at half the rectangle height.
            matrix.Translate(0, -50);
            blockpath.Transform(matrix);

            // Now stretch the shape to the correct length
            matrix = new Matrix();
            // Start (0,0) and end (30,40) give a length of 50, so x is scaled by 0.5 and the
            // height stays 100.
            float length = Convert.ToSingle(Math.Sqrt(Math.Pow(rectangle.Width, 2) + Math.Pow(rectangle.Height, 2)));
            matrix.Scale(length / 100, 1);
            blockpath.Transform(matrix);

            //Now Move it so that it lies between the start and end points and then rotate it round the centre
            matrix = new Matrix();
            RectangleF bounds = blockpath.GetBounds();
            // After scaling, the bounds are length wide, so this centres the arrow in the
            // rectangle. The path stays relative to the rectangle's corner.
            matrix.Translate((rectangle.Width - bounds.Width) / 2, rectangle.Height / 2);
            blockpath.Transform(matrix);

            matrix = new Matrix();
            float angle = Convert.ToSingle(Geometry.DegreesFromRadians(Geometry.GetAngle(start, end)));
            PointF extent = new PointF(rectangle.Width / 2, rectangle.Height / 2);

            // Rotation comes last, about the rectangle centre, so the length and centring already
            // applied are kept.
            matrix.RotateAt(angle, extent);
            blockpath.Transform(matrix);

            return blockpath;
        }
    }
}
