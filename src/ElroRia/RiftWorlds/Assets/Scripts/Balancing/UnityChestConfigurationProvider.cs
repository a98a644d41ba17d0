/*
 * Balancing provider that loads a ChestConfigurationSO through BaseBalancingProvider's GetData. It
 * answers three lookups: one chest by id, the system-wide settings, and the unlock price entries.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.Assets.Scripts.Config.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    /// <summary>
    /// Serves the chests, the chest system's settings and the unlock price table of the
    /// ChestConfiguration asset.
    /// </summary>
    public class UnityChestConfigurationProvider : BaseBalancingProvider<ChestConfigurationSO>, IChestConfigurationProvider
    {
        public override string DataObjectPath
        {
            get { return "Configuration/ChestConfiguration"; }
        }

        /// <summary>
        /// Looks the chest up by id with TryGetValue.
        /// </summary>
        public ChestConfigurationVO GetChestConfiguration(int chestId)
        {
            ChestConfigurationVO chest;
            // The TryGetValue result is ignored. For an unknown chestId the out variable keeps its
            // default value, and that default is what gets returned; no exception is thrown.
            GetData().Configurations.TryGetValue(chestId, out chest);
            return chest;
        }

        public ChestSystemConfigurationVO GetSystemConfiguration()
        {
            return GetData().SystemConfiguration;
        }

        public ChestUnlockPriceEntryVO[] GetUnlockPriceLookUp()
        {
            // The price table is returned as the array itself, without a read-only wrapper.
            return GetData().UnlockPriceLookUp;
        }
    }
}
