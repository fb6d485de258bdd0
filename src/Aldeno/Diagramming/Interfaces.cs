namespace Aldeno.Diagramming
{
    /// <summary>
    /// An element the user can select.
    /// </summary>
    public interface ISelectable
    {
        bool Selected { get; }
    }

    /// <summary>
    /// Anything a renderer can draw.
    /// </summary>
    public interface IRenderable
    {
    }

    /// <summary>
    /// An element with an expand/collapse button.
    /// </summary>
    public interface IExpandable
    {
        bool Expanded { get; }
        bool DrawExpand { get; }
    }

    /// <summary>
    /// An element that takes mouse commands.
    /// </summary>
    public interface IMouseEvents
    {
    }

    /// <summary>
    /// What the user may do with a line.
    /// </summary>
    public enum UserInteraction
    {
        None,
        Select,
        Move,
        All
    }
}
