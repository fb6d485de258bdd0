/*
 * Holds the display settings of one group row: back and fore colours, its rectangle in table
 * coordinates, indent, expanded flag, caption and font. The font is kept as a name, size and
 * style, not as a Font object.
 */
using System.Drawing;

namespace Aldeno.Diagramming.sTableItems
{
    /// <summary>
    /// A group row of a table, with an expander, an indent and a caption.
    /// </summary>
    public class TableGroup : TableItem, IRenderable
    {
        private Color _backcolor = Color.White;
        private Color _forecolor = Color.Black;
        /// <summary>
        /// New group rows start expanded.
        /// </summary>
        private bool _expanded = true;
        /// <summary>
        /// Read once from the system default font when the row is created.
        /// </summary>
        private string _fontName = SystemFonts.DefaultFont.Name;
        private float _fontSize = 8.25f;

        public Forms.Design.Table Table { get; set; }

        public Color Backcolor
        {
            get { return _backcolor; }
            set { _backcolor = value; }
        }

        public Color Forecolor
        {
            get { return _forecolor; }
            set { _forecolor = value; }
        }

        /// <summary>
        /// The row, in table coordinates.
        /// </summary>
        public RectangleF Rectangle { get; set; }

        public float Indent { get; set; }

        public bool Expanded
        {
            get { return _expanded; }
            set { _expanded = value; }
        }

        public string Text { get; set; }

        public string FontName
        {
            get { return _fontName; }
            set { _fontName = value; }
        }

        public float FontSize
        {
            get { return _fontSize; }
            set { _fontSize = value; }
        }

        public FontStyle FontStyle { get; set; }
    }
}
