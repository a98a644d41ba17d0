/*
 * Exposes the world configurations of the WorldConfigurationsSO asset. It inherits GetData from
 * BaseBalancingProvider and overrides DataObjectPath with the world configuration path.
 */
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    public class UnityWorldConfigurationProvider : BaseBalancingProvider<WorldConfigurationsSO>, IWorldConfigurationProvider
    {
        #region Constants
        public const string ConfigurationPath = "Configuration/BattleBalancing/WorldConfiguration";

        #endregion

        #region Members

        #endregion

        #region API methods

        /// <summary>
        /// Overrides the base member to return ConfigurationPath, the resource path of the world
        /// configuration asset.
        /// </summary>
        public override string DataObjectPath
        {
            get
            {
                return ConfigurationPath;
            }
        }

        /// <summary>
        /// Returns the Worlds list wrapped by AsReadOnly, so callers receive it typed as
        /// IReadyOnlyList rather than as the list itself.
        /// </summary>
        public IReadyOnlyList<WorldConfigurationVO> GetWorlds()
        {
            return GetData().Worlds.AsReadOnly();
        }

        #endregion

        #region Helpers

        #endregion
    }
}
