using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Signals
{
    /// <summary>
    /// Asks the server to open one of the player's free chests.
    /// </summary>
    public class CollectFreeChestSignal : Signal
    {
    }
}
