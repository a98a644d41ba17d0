/*
 * Met once the battle model's phase is BattleResultReceived. A null model gives a null phase,
 * which compares unequal, so the result is false.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class BattleEndCondition : BaseTutorialCondition
    {
        public override bool IsConditionFulfilled()
        {
            var battleModel = ModelRegistry.Get<BattleModel>();
            var isBattleFinished = battleModel?.Phase == BattlePhases.BattleResultReceived;
            return isBattleFinished;
        }
    }
}
