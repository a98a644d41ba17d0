/*
 * Met while the battle model's AutomaticUltimateSkills flag equals requiredState, so passing false
 * waits for the flag to be off. The flag is read again on every poll.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class AutoSkillStateCondition : BaseTutorialCondition
    {
        private readonly bool requiredState;

        public AutoSkillStateCondition(bool requiredState)
        {
            this.requiredState = requiredState;
        }

        public override bool IsConditionFulfilled()
        {
            return ModelRegistry.Get<BattleModel>().AutomaticUltimateSkills == requiredState;
        }
    }
}
