using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Signals
{
    /// <summary>
    /// Asks the server for the player's chests.
    /// </summary>
    public class GetChestInventoryDataSignal : Signal
    {
    }
}
