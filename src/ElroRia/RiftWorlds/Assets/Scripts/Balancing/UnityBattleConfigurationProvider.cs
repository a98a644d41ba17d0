/*
 * Balancing provider that loads a BattleConfigurationSO through BaseBalancingProvider's GetData,
 * at the path it reports as DataObjectPath. It hands the battle configurations to the battle
 * system as a read-only list.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    /// <summary>
    /// The battles of the battle configuration asset.
    /// </summary>
    public class UnityBattleConfigurationProvider : BaseBalancingProvider<BattleConfigurationSO>, IBattleConfigurationProvider
    {
        /// <summary>
        /// The path is public as a constant, so other code can refer to the same asset location.
        /// </summary>
        public const string ConfigurationPath = "Configuration/Battle/BattleConfiguration";

        public override string DataObjectPath
        {
            get { return ConfigurationPath; }
        }

        public IReadyOnlyList<BattleConfigurationVO> GetBattles()
        {
            // AsReadOnly gives callers only the read-only list interface over Battles.
            return GetData().Battles.AsReadOnly();
        }
    }
}
