/*
 * Carries a GraphicsPath together with a width and height to event handlers. All three are set
 * once in the constructor and exposed read-only, and the path is held by reference rather than
 * copied.
 */
using System;
using System.Drawing.Drawing2D;

namespace Aldeno.Diagramming
{
    public class DrawShapeEventArgs : EventArgs
    {

        private GraphicsPath _graphicsPath;
        private float mWidth;
        private float mHeight;

        public DrawShapeEventArgs(GraphicsPath path, float width,  float height)
        {
            _graphicsPath = path;
            mWidth = width;
            mHeight = height;
        }

        /// <summary>
        /// The path to be drawn
        /// </summary>
        public GraphicsPath Path
        {
            get { return _graphicsPath; }
        }

        public float Width
        {
            get { return mWidth; }
        }

        public float Height
        {
            get { return mHeight; }
        }

    }

}
