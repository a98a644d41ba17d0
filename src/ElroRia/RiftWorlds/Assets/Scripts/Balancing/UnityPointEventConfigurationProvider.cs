/*
 * Exposes point event configurations keyed by int as a read-only dictionary. The base provider's
 * GetData supplies the asset, and this class only names its path through DataObjectPath.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Balancing.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    public class UnityPointEventConfigurationProvider : BaseBalancingProvider<PointEventConfigurationSO>, IPointEventConfigurationProvider
    {
        public const string ConfigurationPath = "Configuration/Events/PointEventConfigurations";

        public UnityPointEventConfigurationProvider()
        {
        }

        public override string DataObjectPath
        {
            get { return ConfigurationPath; }
        }

        public IReadOnlyDictionary<int, PointEventConfigurationVO> GetPointEventConfigurations()
        {
            // ToReadOnly is applied on every call. No result is kept in this class, so each call
            // repeats the conversion.
            return GetData().PointEventConfigurations.ToReadOnly();
        }
    }
}
