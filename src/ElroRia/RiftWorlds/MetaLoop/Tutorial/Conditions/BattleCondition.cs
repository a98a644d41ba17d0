/*
 * Met only during a PvE battle whose current battle Id equals the configured battleId.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Model;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class BattleCondition : BaseTutorialCondition
    {
        private int battleId;

        public BattleCondition(int battleId)
        {
            this.battleId = battleId;
        }

        public override bool IsConditionFulfilled()
        {
            var battleModel = ModelRegistry.Get<BattleModel>();
            // Any battle nature other than PvE fails before the PvE model is read.
            if (battleModel.BattleNature != BattleNatures.PvE)
            {
                return false;
            }

            var battle = ModelRegistry.Get<PvEBattleModel>().CurrentBattle;

            // A null current battle makes battle?.Id null, which never equals an int, so the
            // result is false.
            return battle?.Id == battleId;
        }
    }
}
