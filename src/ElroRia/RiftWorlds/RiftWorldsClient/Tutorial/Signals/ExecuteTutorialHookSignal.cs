using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Signals
{
    /// <summary>
    /// Has the tutorial act on one of its hooks.
    /// </summary>
    public class ExecuteTutorialHookSignal : Signal<TutorialHooks>
    {
    }
}
