using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

namespace Aldeno.Diagramming
{
    /// <summary>
    /// The diagram model.
    /// </summary>
    [Serializable]
    public class Model
    {
        /// <summary>
        /// Re-routes connectors after shapes or ports move; may be null.
        /// </summary>
        public Route Route { get; set; }
    }

    /// <summary>
    /// Keeps its connectors attached: Reform moves each docked end to its shape's outline or
    /// onto its port, then routes the connector again.
    /// </summary>
    [Serializable]
    public class Route
    {
        private List<Connector> _connectors = new List<Connector>();

        public List<Connector> Connectors
        {
            get { return _connectors; }
        }

        public void Reform()
        {
            foreach (Connector connector in _connectors)
            {
                Attach(connector.Start, connector.End);
                Attach(connector.End, connector.Start);
                connector.CalculateRoute();
                connector.DrawPath();
            }
        }

        /// <summary>
        /// A shape end goes where the line to the other end (or the other end's shape centre)
        /// leaves the shape.
        /// </summary>
        private static void Attach(Origin origin, Origin other)
        {
            RectangleF bounds = other.Shape == null ? RectangleF.Empty : other.Shape.Bounds;
            PointF towards = other.Shape == null ? other.Location : new PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
            if (origin.Port != null)
                origin.Location = origin.Port.Location;
            else if (origin.Shape != null)
                origin.Location = origin.Shape.Intercept(towards);
        }
    }

    /// <summary>
    /// The layer being drawn.
    /// </summary>
    public class Layer
    {
        private Color _shadowColor = Color.Gray;

        public Color ShadowColor
        {
            get { return _shadowColor; }
            set { _shadowColor = value; }
        }

        /// <summary>
        /// Shadows are drawn faint, with high quality compositing.
        /// </summary>
        public bool SoftShadows { get; set; }
    }

    public class TableItem
    {
    }

    /// <summary>
    /// A collection of any elements, such as the clipboard holds.
    /// </summary>
    [Serializable]
    public class Elements : Collections.Elements<Element>
    {
        public Elements()
        {
        }
    }

    /// <summary>
    /// An ordered list of elements, such as a command acts on.
    /// </summary>
    public class ElementList : IEnumerable<Element>
    {
        private List<Element> _elements = new List<Element>();
        private bool _unique;

        /// <param name="unique">Whether an element already in the list is left out.</param>
        public ElementList(bool unique)
        {
            _unique = unique;
        }

        public void Add(Element element)
        {
            if (!_unique || !_elements.Contains(element))
                _elements.Add(element);
        }

        public IEnumerator<Element> GetEnumerator()
        {
            return _elements.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// A snapshot of the whole state of an element, which can be written back onto it.
    /// </summary>
    public class ElementMomento
    {
        private readonly List<KeyValuePair<FieldInfo, object>> _fields = new List<KeyValuePair<FieldInfo, object>>();

        public ElementMomento(Element element)
        {
            for (Type type = element.GetType(); type != typeof(object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    _fields.Add(new KeyValuePair<FieldInfo, object>(field, field.GetValue(element)));
            }
        }

        public void WriteItem(Element element)
        {
            foreach (KeyValuePair<FieldInfo, object> field in _fields)
                field.Key.SetValue(element, field.Value);
        }
    }
}
