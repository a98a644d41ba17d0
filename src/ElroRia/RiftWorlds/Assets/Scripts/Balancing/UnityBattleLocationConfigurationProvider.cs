/*
 * Balancing provider that loads a BattleLocationConfigurationSO through BaseBalancingProvider's
 * GetData at DataObjectPath. It serves the battle locations as a read-only list.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    /// <summary>
    /// The battle locations of the location configuration asset.
    /// </summary>
    public class UnityBattleLocationConfigurationProvider : BaseBalancingProvider<BattleLocationConfigurationSO>, IBattleLocationConfigurationProvider
    {
        /// <summary>
        /// This constant is the single source of the asset path; DataObjectPath returns it.
        /// </summary>
        public const string ConfigurationPath = "Configuration/Battle/BattleLocationConfiguration";

        public override string DataObjectPath
        {
            get { return ConfigurationPath; }
        }

        public IReadyOnlyList<BattleLocationConfigurationVO> GetLocations()
        {
            // LocationsVos is passed through the ToReadOnly extension, so callers get the
            // read-only list interface and not the asset's own collection type.
            return GetData().LocationsVos.ToReadOnly();
        }
    }
}
