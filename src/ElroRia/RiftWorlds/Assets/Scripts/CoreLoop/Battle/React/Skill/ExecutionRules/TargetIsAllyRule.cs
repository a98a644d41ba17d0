/*
 * Lets a skill run only on a target from the same team as the skill's hero; a null target fails
 * the rule.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.ExecutionRules
{
    public class TargetIsAllyRule: BaseSkillExecutionRule
    {
        public override bool IsFullfilled(ITarget target)
        {
            if (target == null)
            {
                return false;
            }

            return this.skillEntity.Hero.Team == target.Team;
        }
    }
}
