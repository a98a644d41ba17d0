/*
 * Marks an incoming attack as blocked, by chance, when it targets this behaviour's hero and has
 * the requested attack type. The block flag is written on the attack value object that the event
 * carries.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using ElroRia.RiftWorlds.General.ReactAssets.Events;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;
using React;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging
{
    [ReactExpose("Passive/", false, "")]
    public class AttackBlocker: ReactBehaviour, IBalancingUser, IBalancingUser<ChanceBalancing>
    {
        public ChanceBalancing Balancing { get; set; }

        public NodeResult BlockAttack(HeroReceivedAttackEvent ev, AttackTypes type)
        {
            // The random draw happens only after both checks pass. With a Chance of 0.3, a draw of
            // 0.3 or less blocks the attack.
            if (BelongsToHero(ev.AttackVo.TargetId) && ev.AttackVo.AttackType == type && RandomHelper.RandomFloat() <= this.Balancing.Chance)
            {
                ev.AttackVo.Blocked = true;
                return NodeResult.Success;
            }

            return NodeResult.Failure;
        }
    }
}
