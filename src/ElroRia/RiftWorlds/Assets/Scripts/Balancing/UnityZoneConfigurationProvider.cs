/*
 * Exposes the zone configurations of the ZoneConfigurationSO asset. It inherits GetData from
 * BaseBalancingProvider and overrides DataObjectPath with the zone configuration path.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.GameModes.Balancing.Services.External.api;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    public class UnityZoneConfigurationProvider : BaseBalancingProvider<ZoneConfigurationSO>, IZoneConfigurationProvider
    {
        #region Constants

        public const string ConfigurationPath = "Configuration/BattleBalancing/ZoneConfiguration";
        #endregion

        #region Members

        #endregion

        #region API methods

        /// <summary>
        /// Overrides the base member to return ConfigurationPath, the resource path of the zone
        /// configuration asset.
        /// </summary>
        public override string DataObjectPath
        {
            get
            {
                return ConfigurationPath;
            }
        }

        public IReadyOnlyList<ZoneConfigurationVO> GetZones()
        {
            // Returns the Zones list wrapped by AsReadOnly, so callers receive it typed as
            // IReadyOnlyList rather than as the list itself.
            return GetData().Zones.AsReadOnly();
        }

        #endregion

        #region Helpers

        #endregion
    }
}
