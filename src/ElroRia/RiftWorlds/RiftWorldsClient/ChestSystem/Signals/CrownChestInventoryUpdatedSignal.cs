using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Models;

namespace ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Signals
{
    /// <summary>
    /// Raised with the player's crown chest when the server sent it, and every second while it cools
    /// down.
    /// </summary>
    public class CrownChestInventoryUpdatedSignal : Signal<CrownChestInventory>
    {
    }
}
