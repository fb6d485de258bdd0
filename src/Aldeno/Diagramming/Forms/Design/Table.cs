namespace Aldeno.Diagramming.Forms.Design
{
    /// <summary>
    /// A table shape; its rows are drawn with its opacity.
    /// </summary>
    public class Table
    {
        private byte _opacity = 100;

        public byte Opacity
        {
            get { return _opacity; }
            set { _opacity = value; }
        }
    }
}
