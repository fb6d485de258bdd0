// Stand-in for the Infragistics controls, written for this project: the panel, label and
// expandable group box of Infragistics.Win.Misc, on plain WinForms.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// A panel whose children go into ClientArea, an inner panel that fills it.
    /// </summary>
    public class UltraPanel : Panel
    {
        private readonly Panel _clientArea = new Panel();
        private Appearance _appearance;

        public UltraPanel()
        {
            _clientArea.Dock = DockStyle.Fill;
            _clientArea.Location = new Point(0, 0);
            Controls.Add(_clientArea);
        }

        public Panel ClientArea
        {
            get { return _clientArea; }
        }

        public Appearance Appearance
        {
            get { return _appearance; }
            set
            {
                _appearance = value;
                if (value == null) return;
                value.Changed += delegate { ApplyAppearance(); };
                ApplyAppearance();
            }
        }

        public new UIElementBorderStyle BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? UIElementBorderStyle.Default : UIElementBorderStyle.Solid; }
            set { base.BorderStyle = value == UIElementBorderStyle.Solid ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.None; }
        }

        private void ApplyAppearance()
        {
            if (!_appearance.BackColor.IsEmpty)
                BackColor = _appearance.BackColor;
        }
    }

    /// <summary>
    /// A label styled by its Appearance: the back colour and the text alignment.
    /// </summary>
    public class UltraLabel : Label
    {
        private Appearance _appearance;

        public Appearance Appearance
        {
            get { return _appearance; }
            set
            {
                _appearance = value;
                if (value == null) return;
                value.Changed += delegate { ApplyAppearance(); };
                ApplyAppearance();
            }
        }

        public Color BackColorInternal
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        private void ApplyAppearance()
        {
            if (!_appearance.BackColor.IsEmpty)
                BackColor = _appearance.BackColor;
            if (_appearance.TextHAlign == HAlign.Center && _appearance.TextVAlign == VAlign.Middle)
                TextAlign = ContentAlignment.MiddleCenter;
        }
    }

    /// <summary>
    /// A group box whose content goes into Panel, an inner panel that fills it.
    /// </summary>
    public class UltraExpandableGroupBox : GroupBox
    {
        private readonly Panel _panel = new Panel();

        public UltraExpandableGroupBox()
        {
            _panel.Dock = DockStyle.Fill;
            Controls.Add(_panel);
        }

        public Panel Panel
        {
            get { return _panel; }
        }
    }
}
