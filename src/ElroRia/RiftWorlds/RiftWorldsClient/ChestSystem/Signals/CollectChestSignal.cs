using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Signals
{
    /// <summary>
    /// Asks the server to open a chest, by chest id: one that has unlocked, or one that has not for
    /// its hard currency price.
    /// </summary>
    public class CollectChestSignal : Signal<int>
    {
    }
}
