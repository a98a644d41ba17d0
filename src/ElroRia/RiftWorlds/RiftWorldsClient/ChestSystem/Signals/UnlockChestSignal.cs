using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Signals
{
    /// <summary>
    /// Asks the server to start unlocking a chest, by chest id.
    /// </summary>
    public class UnlockChestSignal : Signal<int>
    {
    }
}
