using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services.External.api
{
    /// <summary>
    /// Serves the hero configuration by configuration id.
    /// </summary>
    public interface IHeroConfigurationProvider
    {
        Dictionary<int, HeroConfigurationVO> GetHeroConfigurations();
    }
}
