/*
 * Vertical placement of the tutorial pointer; Top is 0 and therefore the default.
 */
namespace ElroRia.RiftWorlds.MetaLoop.Tutorial
{
    public enum TutorialPointerPositions
    {
        Top = 0,
        Center = 1,
        Bottom = 2
    }
}
