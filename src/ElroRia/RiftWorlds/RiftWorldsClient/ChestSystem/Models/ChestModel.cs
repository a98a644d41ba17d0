using ElroRia.RiftWorlds.Communication.Model;

namespace ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Models
{
    /// <summary>
    /// The player's chests: the crown chest's progress, as the player's data brings it.
    /// </summary>
    public class ChestModel : BaseModel
    {
        public CrownChestInventory CrownChestInventory { get; set; }
    }
}
