using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Aldeno.Diagramming.Forms
{
    /// <summary>
    /// The render for interactive drawing on the control: actions, highlights and selections.
    /// </summary>
    public class ControlRender : Rendering.Render
    {
    }

    /// <summary>
    /// Process-wide drawing resources.
    /// </summary>
    public class Singleton
    {
        private static readonly Singleton _instance = new Singleton();
        private readonly Dictionary<string, Font> _fonts = new Dictionary<string, Font>();
        private readonly Pen _selectionPen = new Pen(Color.FromArgb(128, Color.Navy), 1) { DashStyle = DashStyle.Dot };

        public static Singleton Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The dotted pen of selection boxes.
        /// </summary>
        public Pen SelectionPen
        {
            get { return _selectionPen; }
        }

        /// <summary>
        /// One font per name, size and style, made on first use.
        /// </summary>
        public Font GetFont(string name, float size, FontStyle style)
        {
            string key = name + "|" + size + "|" + style;
            Font font;
            if (!_fonts.TryGetValue(key, out font))
            {
                font = new Font(name, size, style);
                _fonts.Add(key, font);
            }
            return font;
        }
    }

    public class Tab
    {
    }
}
