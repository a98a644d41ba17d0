/*
 * Lists when startup happens: in Unity's Awake, in Start, or only by a manual call.
 */
namespace ElroRia.RiftWorlds.Helpers.Pooling
{
    public enum StartupPoolMode
    {
        Awake,
        Start,
        CallManually
    }
}
