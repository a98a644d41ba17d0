/*
 * Accepts the HeroVO that an implementer should work with.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api
{
    public interface IHeroProcessor
    {
        void SetHero(HeroVO hero);
    }
}
