using System.Drawing;

namespace Aldeno.Diagramming.Flowcharting
{
    public enum FlowchartOrientation
    {
        Vertical,
        Horizontal
    }

    /// <summary>
    /// A flowchart: the direction of its layout and the gap between its items.
    /// </summary>
    public class Flowchart
    {
        public FlowchartOrientation Orientation { get; set; }

        public SizeF Spacing { get; set; }
    }
}
