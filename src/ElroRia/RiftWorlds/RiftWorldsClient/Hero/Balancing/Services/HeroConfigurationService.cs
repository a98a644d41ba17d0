using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services
{
    /// <summary>
    /// The hero configuration, from the bound IHeroConfigurationProvider.
    /// </summary>
    public class HeroConfigurationService
    {
        /// <summary>
        /// The configuration of a configuration id; null for an id the configuration lacks.
        /// </summary>
        public HeroConfigurationVO GetHeroConfiguration(int configId)
        {
            HeroConfigurationVO configuration;
            ExternalDependenciesRegistry.Get<IHeroConfigurationProvider>().GetHeroConfigurations().TryGetValue(configId, out configuration);
            return configuration;
        }

        /// <summary>
        /// Every hero configuration, in a new list the caller may reorder.
        /// </summary>
        public List<HeroConfigurationVO> GetAllConfigurations()
        {
            return new List<HeroConfigurationVO>(ExternalDependenciesRegistry.Get<IHeroConfigurationProvider>().GetHeroConfigurations().Values);
        }

        /// <summary>
        /// The configuration of one of the player's heroes, by hero id.
        /// </summary>
        public HeroConfigurationVO GetCurrentPlayerHeroConfiguration(long heroId)
        {
            return GetHeroConfiguration(ServiceRegistry.Get<HeroService>().GetCurrentPlayerHero(heroId).ConfigId);
        }

        /// <summary>
        /// The configuration of a player's hero, by player and hero id; the client has the heroes of the
        /// signed-in player.
        /// </summary>
        public HeroConfigurationVO GetPlayerHeroConfiguration(long playerId, long heroId)
        {
            return GetCurrentPlayerHeroConfiguration(heroId);
        }
    }
}
