// Stand-in for the Infragistics controls, written for this project: the style values and enums
// of Infragistics.Win that the project's files use, on plain WinForms.
using System;
using System.Drawing;

namespace Infragistics.Win
{
    /// <summary>
    /// A bag of style values. Owners listen to Changed, because callers change an appearance
    /// after it has been assigned.
    /// </summary>
    public class Appearance
    {
        private Color _backColor = Color.Empty;
        private HAlign _textHAlign;
        private VAlign _textVAlign;

        public event EventHandler Changed;

        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; OnChanged(); }
        }

        public HAlign TextHAlign
        {
            get { return _textHAlign; }
            set { _textHAlign = value; OnChanged(); }
        }

        public VAlign TextVAlign
        {
            get { return _textVAlign; }
            set { _textVAlign = value; OnChanged(); }
        }

        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public GradientStyle BackGradientStyle { get; set; }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    public enum DefaultableBoolean { Default, True, False }
    public enum UIElementBorderStyle { Default, Solid }
    public enum TextTrimming { EllipsisCharacter }
    public enum GradientAlignment { Element }
    public enum GradientStyle { Horizontal }
    public enum HeaderStyle { WindowsXPCommand }
    public enum VAlign { Default, Middle }
    public enum HAlign { Default, Center }
}
