/*
 * Met when the hero spawn service reports at least the given number of spawned heroes for
 * Teams.Player. The count is read again on every poll, so the condition becomes unmet if the count
 * falls below the number.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class NumberOfHeroesSpawnedCondition : BaseTutorialCondition
    {
        private int numberOfHeroesSpawned;

        public NumberOfHeroesSpawnedCondition(int numberOfHeroesSpawned)
        {
            this.numberOfHeroesSpawned = numberOfHeroesSpawned;
        }

        public override bool IsConditionFulfilled()
        {
            var heroSpawnService = ServiceRegistry.Get<HeroSpawnService>();
            return heroSpawnService.GetSpawnedHeroesCount(Teams.Player) >= numberOfHeroesSpawned;
        }
    }
}
