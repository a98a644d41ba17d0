/*
 * Turns a highlight on or off and reports whether it is currently shown.
 */
namespace ElroRia.RiftWorlds.MetaLoop.Common.api
{
    public interface IHighlightable
    {
        bool IsHighlighted { get; }
        void Highlight();
        void RemoveHighlight();
    }
}
