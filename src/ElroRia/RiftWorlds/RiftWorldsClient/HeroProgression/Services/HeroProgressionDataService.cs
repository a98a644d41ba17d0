using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Services
{
    /// <summary>
    /// The hero progression tables, from the bound IHeroProgressionConfigurationProvider.
    /// </summary>
    public class HeroProgressionDataService
    {
        public int MaxHeroStarValue
        {
            get { return Provider.GetMaxHeroStarLevel(); }
        }

        public int GetMaxLevelForStarValue(int starValue)
        {
            return Provider.GetMaximumLevel(starValue);
        }

        /// <summary>
        /// The XP a hero of a star value needs to go from a level to the next.
        /// </summary>
        public int GetRequiredXP(int starValue, int level)
        {
            return Provider.GetRequiredXp(starValue, level);
        }

        /// <summary>
        /// Whether the player's hero of an id is at the most level its star value allows; false for an id
        /// the player has no hero of (another player's hero, as a PvP opponent's leader).
        /// </summary>
        public bool IsHeroAtMaxLevel(long heroId)
        {
            HeroVO hero = ServiceRegistry.Get<HeroService>().GetCurrentPlayerHero(heroId);
            return hero != null && hero.Level >= GetMaxLevelForStarValue(hero.StarValue);
        }

        private static IHeroProgressionConfigurationProvider Provider
        {
            get { return ExternalDependenciesRegistry.Get<IHeroProgressionConfigurationProvider>(); }
        }
    }
}
