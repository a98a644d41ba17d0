/*
 * Marks a tutorial message as blocking or non-blocking; Blocking is 0 and therefore the default.
 */
namespace ElroRia.RiftWorlds.MetaLoop.Tutorial
{
    public enum TutorialMessageTypes
    {
        Blocking = 0,
        NonBlocking = 1,
    }
}
