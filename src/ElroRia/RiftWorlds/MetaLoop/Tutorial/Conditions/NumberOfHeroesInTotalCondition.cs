/*
 * Met when the hero service reports a hero collection count for the current player of at least the
 * required number. For example, a requirement of 3 passes with 3 or more heroes.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class NumberOfHeroesInTotalCondition : BaseTutorialCondition
    {
        private int requiredNumberOfHeroes;

        public NumberOfHeroesInTotalCondition(int requiredNumberOfHeroes)
        {
            this.requiredNumberOfHeroes = requiredNumberOfHeroes;
        }

        public override bool IsConditionFulfilled()
        {
            var heroService = ServiceRegistry.Get<HeroService>();

            return heroService.GetCurrentPlayerHeroCollectionCount() >= requiredNumberOfHeroes;
        }
    }
}
