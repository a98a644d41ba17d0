/*
 * Exposes news configurations keyed by int as a read-only dictionary. The base provider's GetData
 * supplies the asset, and this class only supplies its path through DataObjectPath.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;
using ElroRia.RiftWorlds.RiftWorldsClient.News.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.News.Balancing.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    public class UnityNewsConfigurationProvider : BaseBalancingProvider<NewsConfigurationSO>, INewsConfigurationProvider
    {
        public const string ConfigurationPath = "Configuration/NewsConfiguration";

        public UnityNewsConfigurationProvider()
        {
        }

        public override string DataObjectPath
        {
            get { return ConfigurationPath; }
        }

        public IReadOnlyDictionary<int, NewsConfigurationVO> GetNewsConfigurations()
        {
            // ToReadOnly runs on every call, and this class keeps no result of its own.
            return GetData().NewsConfigurations.ToReadOnly();
        }
    }
}
