/*
 * Lists the axes a drag can follow; None is first, so it is the default value.
 */
namespace ElroRia.RiftWorlds.MetaLoop.Common
{
    public enum DragOrientation
    {
        None,
        Vertical,
        Horizontal
    }
}
