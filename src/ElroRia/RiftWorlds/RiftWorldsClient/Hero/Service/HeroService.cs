using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service
{
    /// <summary>
    /// The player's heroes as the server last sent them, by hero id.
    /// </summary>
    public class HeroService
    {
        private readonly Dictionary<long, HeroVO> heroes = new Dictionary<long, HeroVO>();

        public void SetHeroes(IList<HeroVO> newHeroes)
        {
            heroes.Clear();
            foreach (HeroVO hero in newHeroes)
            {
                heroes[hero.Id] = hero;
            }
        }

        /// <summary>
        /// The player's hero of an id; null for an id the player has no hero of.
        /// </summary>
        public HeroVO GetCurrentPlayerHero(long heroId)
        {
            HeroVO hero;
            heroes.TryGetValue(heroId, out hero);
            return hero;
        }
    }
}
