using ElroRia.RiftWorlds.Assets.Scripts.Config.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Balancing.Services.External.api
{
    /// <summary>
    /// Serves the chest configuration: the chests by id, the system's settings and the unlock price
    /// table.
    /// </summary>
    public interface IChestConfigurationProvider
    {
        /// <summary>
        /// The chest of an id; null for an id the configuration lacks.
        /// </summary>
        ChestConfigurationVO GetChestConfiguration(int chestId);

        ChestSystemConfigurationVO GetSystemConfiguration();

        ChestUnlockPriceEntryVO[] GetUnlockPriceLookUp();
    }
}
