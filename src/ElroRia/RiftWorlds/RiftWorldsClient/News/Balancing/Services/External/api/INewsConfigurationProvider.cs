using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.RiftWorldsClient.News.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.News.Balancing.Services.External.api
{
    /// <summary>
    /// The news entries by id, from the balancing.
    /// </summary>
    public interface INewsConfigurationProvider
    {
        IReadOnlyDictionary<int, NewsConfigurationVO> GetNewsConfigurations();
    }
}
