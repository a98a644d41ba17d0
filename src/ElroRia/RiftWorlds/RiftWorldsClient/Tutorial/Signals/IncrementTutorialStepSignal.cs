using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Signals
{
    /// <summary>
    /// Moves a tutorial group on to its next step, which the server keeps.
    /// </summary>
    public class IncrementTutorialStepSignal : Signal<TutorialGroups>
    {
    }
}
