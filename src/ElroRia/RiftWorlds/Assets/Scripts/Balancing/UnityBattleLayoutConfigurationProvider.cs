/*
 * Balancing provider that loads a BattleLayoutConfigurationSO through BaseBalancingProvider's
 * GetData at DataObjectPath. It serves the battlefield layouts as a read-only list.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    /// <summary>
    /// The battle layouts of the layout configuration asset.
    /// </summary>
    public class UnityBattleLayoutConfigurationProvider : BaseBalancingProvider<BattleLayoutConfigurationSO>, IBattleLayoutConfigurationProvider
    {
        /// <summary>
        /// This constant is the single source of the asset path; DataObjectPath returns it.
        /// </summary>
        public const string ConfigurationPath = "Configuration/Battle/BattleLayoutConfiguration";

        public override string DataObjectPath
        {
            get { return ConfigurationPath; }
        }

        public IReadyOnlyList<BattleLayoutVO> GetLayouts()
        {
            // Unlike the battle provider's AsReadOnly, this one uses the ToReadOnly extension on
            // LayoutVos; callers see only the read-only interface either way.
            return GetData().LayoutVos.ToReadOnly();
        }
    }
}
