using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Models;

namespace ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Signals
{
    /// <summary>
    /// Raised with the player's free chests when the server sent them, and every second while the
    /// inventory is kept.
    /// </summary>
    public class FreeChestInventoryUpdatedSignal : Signal<FreeChestInventory>
    {
    }
}
