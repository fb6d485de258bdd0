/*
 * Defines event data for rendering. Handlers receive the Graphics and the area being drawn, and
 * can set Cancel, which starts as false. A layer-specific variant adds the Layer, and a separate
 * element variant carries only the Graphics.
 */
using System;
using System.Drawing;
using Aldeno.Diagramming.Collections;

namespace Aldeno.Diagramming
{
    public class RenderEventArgs : EventArgs
    {
        private Graphics _graphics;
        private bool _cancel;
        private Rectangle _renderRectangle;

        public RenderEventArgs(Graphics graphics, Rectangle renderRectangle)
        {
            _graphics = graphics;
            _renderRectangle = renderRectangle;
        }

        public Graphics Graphics
        {
            get { return _graphics; }
        }

        /// <summary>
        /// This is the only writable member, so handlers can signal back through it; it stays false
        /// unless a handler sets it.
        /// </summary>
        public bool Cancel
        {
            get { return _cancel; }
            set { _cancel = value; }
        }

        /// <summary>
        /// The rectangle is fixed at construction and cannot be changed by handlers.
        /// </summary>
        public Rectangle RenderRectangle
        {
            get { return _renderRectangle; }
        }
    }

    public class ElementRenderEventArgs : EventArgs
    {

        private Graphics _graphics;

        public ElementRenderEventArgs(Graphics graphics)
        {
            _graphics = graphics;
        }

        public Graphics Graphics
        {
            get { return _graphics; }
        }

    }

    public class LayerRenderEventArgs : RenderEventArgs
    {

        private Layer _layer;

        public LayerRenderEventArgs(Graphics graphics, Rectangle renderRectangle, Layer layer):base(graphics, renderRectangle)
        {
            _layer = layer;
        }

        public Layer Layer
        {
            get { return _layer; }
        }

    }

}
