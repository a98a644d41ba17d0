using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Signals
{
    /// <summary>
    /// Asks the server to open the player's crown chest.
    /// </summary>
    public class CollectCrownChestSignal : Signal
    {
    }
}
