/*
 * Checks the outcome of the last battle. With hasLost true, the default, it is met when the battle
 * service's WonLastBattle is anything other than Teams.Player; with hasLost false, it is met when
 * the player won.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class LastBattleLostCondition : BaseTutorialCondition
    {
        private bool hasLost;

        public LastBattleLostCondition()
        {
            hasLost = true;
        }

        public LastBattleLostCondition(bool hasLost)
        {
            this.hasLost = hasLost;
        }

        public override bool IsConditionFulfilled()
        {
            var battleService = ServiceRegistry.Get<BattleService>();
            // Any value other than the player counts as lost, not only an enemy win.
            bool lastBattleLost = battleService.WonLastBattle != Teams.Player;
            return hasLost ? lastBattleLost : !lastBattleLost;
        }
    }
}
