using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Balancing.Services.External.api
{
    /// <summary>
    /// The point event configurations by id, from the balancing.
    /// </summary>
    public interface IPointEventConfigurationProvider
    {
        IReadOnlyDictionary<int, PointEventConfigurationVO> GetPointEventConfigurations();
    }
}
