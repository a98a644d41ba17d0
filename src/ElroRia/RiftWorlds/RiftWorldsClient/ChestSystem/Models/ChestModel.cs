using ElroRia.RiftWorlds.Communication.Model;

namespace ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Models
{
    /// <summary>
    /// The player's chests as the server last sent them: the chest slots, the free chests and the crown
    /// chest; empty until then.
    /// </summary>
    public class ChestModel : BaseModel
    {
        public ChestModel()
        {
            ChestInventory = new ChestInventory();
            FreeChestInventory = new FreeChestInventory();
            CrownChestInventory = new CrownChestInventory();
        }

        public ChestInventory ChestInventory { get; set; }

        public FreeChestInventory FreeChestInventory { get; set; }

        public CrownChestInventory CrownChestInventory { get; set; }
    }
}
