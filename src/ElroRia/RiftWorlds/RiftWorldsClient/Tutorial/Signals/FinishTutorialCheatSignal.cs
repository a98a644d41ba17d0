using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Signals
{
    /// <summary>
    /// A cheat that ends the tutorial of a group at once.
    /// </summary>
    public class FinishTutorialCheatSignal : Signal<TutorialGroups>
    {
    }
}
