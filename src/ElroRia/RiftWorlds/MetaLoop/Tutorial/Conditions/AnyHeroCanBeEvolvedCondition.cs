using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Services;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    /// <summary>
    /// Fulfilled while one of the player's heroes is at its maximum level below the highest star value,
    /// so it can be evolved.
    /// </summary>
    public class AnyHeroCanBeEvolvedCondition : BaseTutorialCondition
    {
        public override bool IsConditionFulfilled()
        {
            HeroProgressionDataService heroProgressionService = ServiceRegistry.Get<HeroProgressionDataService>();
            foreach (HeroVO hero in ServiceRegistry.Get<HeroService>().GetCurrentPlayerHeroes())
            {
                if (heroProgressionService.IsHeroAtMaxLevel(hero.Id) && hero.StarValue < heroProgressionService.MaxHeroStarValue)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
