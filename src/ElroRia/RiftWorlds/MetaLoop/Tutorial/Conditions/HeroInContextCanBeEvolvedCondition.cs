/*
 * Met when the current dialog carries a HeroContext and that hero is at max level while its star
 * value is still below the progression service's maximum star value.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Helpers.Context;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class HeroInContextCanBeEvolvedCondition : BaseTutorialCondition
    {
        public HeroInContextCanBeEvolvedCondition()
        {
        }

        public override bool IsConditionFulfilled()
        {
            HeroContext context = UIManager.Instance.CurrentDialog.GetContext<HeroContext>();
            // A dialog without a HeroContext fails the condition.
            if(context == null)
            {
                return false;
            }
            long heroId = context.HeroId;

            var heroProgressionService = ServiceRegistry.Get<HeroProgressionDataService>();
            var heroService = ServiceRegistry.Get<HeroService>();
            // Both parts must hold. For example, with a maximum star value of 6, a max-level hero
            // at 5 stars passes and one at 6 stars does not. The && skips the hero lookup when the
            // hero is not at max level.
            bool conditionFulfilled = heroProgressionService.IsHeroAtMaxLevel(heroId) && heroService.GetCurrentPlayerHero(heroId).StarValue < heroProgressionService.MaxHeroStarValue;

            return conditionFulfilled;
        }
    }
}
