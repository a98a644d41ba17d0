/*
 * Scales down the damage of one attack type aimed at this hero by the buff fraction, editing the
 * attack value object inside the event.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using ElroRia.RiftWorlds.General.ReactAssets.Events;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;
using React;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging
{
	[ReactExpose("Passive/", false, "")]
	public class ReduceDamage : ReactBehaviour, IBalancingUser, IBalancingUser<BuffBalancing>
    {
		public BuffBalancing Balancing { get; set; }

        public NodeResult ReduceDamageByPercent(HeroReceivedAttackEvent ev, AttackTypes type)
        {
            if (BelongsToHero(ev.AttackVo.TargetId) && ev.AttackVo.AttackType == type)
            {
				var amount =  ev.AttackVo.DamageAmount;
                // With a DamageAmount of 100 and a BuffAmount of 0.25, the attack keeps 75. A
                // BuffAmount of 1 brings it to 0.
                ev.AttackVo.DamageAmount = amount - amount * Balancing.BuffAmount;
                return NodeResult.Success;
            }

            // A non-matching attack yields Continue, not Failure, so the tree goes on with other
            // nodes.
            return NodeResult.Continue;
        }
	}
}
