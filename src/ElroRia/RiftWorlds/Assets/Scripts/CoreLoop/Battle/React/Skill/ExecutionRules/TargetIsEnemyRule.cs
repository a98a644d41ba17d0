/*
 * Lets a skill run only on a target whose team differs from the skill's hero's; a null target
 * counts as neither ally nor enemy and fails.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.ExecutionRules
{
    public class TargetIsEnemyRule: BaseSkillExecutionRule
    {
        public override bool IsFullfilled(ITarget target)
        {
            if (target == null)
            {
                return false;
            }

            return !(this.skillEntity.Hero.Team == target.Team);
        }
    }
}
