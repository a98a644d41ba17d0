/*
 * Met when the battle service lists at least the given number of available hero ids. For example,
 * a value of 2 needs two or more ids in the list.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class NumberOfHeroesNotSpawnedCondition : BaseTutorialCondition
    {
        private int numberOfHeroesNotSpawned;

        public NumberOfHeroesNotSpawnedCondition(int numberOfHeroesNotSpawned)
        {
            this.numberOfHeroesNotSpawned = numberOfHeroesNotSpawned;
        }

        public override bool IsConditionFulfilled()
        {
            var battleService = ServiceRegistry.Get<BattleService>();
            return battleService.GetAvailableHeroIds().Count >= numberOfHeroesNotSpawned;
        }
    }
}
