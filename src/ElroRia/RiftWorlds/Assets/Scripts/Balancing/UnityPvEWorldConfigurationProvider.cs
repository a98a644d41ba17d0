/*
 * Exposes the PvE world list from its configuration asset as a read-only list. The base provider's
 * GetData supplies the asset, and this class only names the path through DataObjectPath.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Balancing.External.api;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    public class UnityPvEWorldConfigurationProvider : BaseBalancingProvider<PvEConfigurationSO>, IPvEWorldConfigurationProvider
    {
        public const string ConfigurationPath = "Configuration/PvE/PvEConfiguration";

        public UnityPvEWorldConfigurationProvider()
        {
        }

        public override string DataObjectPath
        {
            get { return ConfigurationPath; }
        }

        public IReadyOnlyList<PvEWorldConfigurationVO> GetPvEWorlds()
        {
            // AsReadOnly runs on every call, and nothing is cached here.
            return GetData().Worlds.AsReadOnly();
        }
    }
}
