using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;

namespace Aldeno.Diagramming.Serialization
{
    /// <summary>
    /// Writes points and sizes as invariant "x,y" text and reads them back.
    /// </summary>
    public static class Serialize
    {
        public static string AddPointF(PointF point)
        {
            return Pair(point.X, point.Y);
        }

        public static PointF GetPointF(string text)
        {
            float[] values = Values(text);
            return new PointF(values[0], values[1]);
        }

        public static string AddSizeF(SizeF size)
        {
            return Pair(size.Width, size.Height);
        }

        public static SizeF GetSizeF(string text)
        {
            float[] values = Values(text);
            return new SizeF(values[0], values[1]);
        }

        /// <summary>
        /// Whether info holds an entry of that name.
        /// </summary>
        public static bool Contains(SerializationInfo info, string name, Type type)
        {
            foreach (SerializationEntry entry in info)
            {
                if (entry.Name == name) return true;
            }
            return false;
        }

        private static string Pair(float a, float b)
        {
            return a.ToString("R", CultureInfo.InvariantCulture) + "," + b.ToString("R", CultureInfo.InvariantCulture);
        }

        private static float[] Values(string text)
        {
            string[] parts = text.Split(',');
            return new float[] { float.Parse(parts[0], CultureInfo.InvariantCulture), float.Parse(parts[1], CultureInfo.InvariantCulture) };
        }
    }

    /// <summary>
    /// Writes and reads the state every element has. A surrogate runs no constructor, so reading
    /// first gives the element what a new one of its type holds.
    /// </summary>
    public class ElementSerialize : ISerializationSurrogate
    {
        public virtual void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
        {
            Element element = (Element)obj;
            info.AddValue("ZOrder", element.ZOrder);
            info.AddValue("Visible", element.Visible);
        }

        public virtual object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
        {
            Element element = (Element)obj;
            new ElementMomento((Element)Activator.CreateInstance(obj.GetType(), true)).WriteItem(element);
            element.ZOrder = info.GetInt32("ZOrder");
            element.Visible = info.GetBoolean("Visible");
            return element;
        }
    }

    /// <summary>
    /// The base surrogate of diagrams; a diagram has no state of its own to write.
    /// </summary>
    public class DiagramSerialize : ISerializationSurrogate
    {
        public virtual void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
        {
        }

        public virtual object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
        {
            return obj;
        }
    }
}
