/*
 * Heals the hero by a share of the last recorded attack's amount. The heal is built through
 * DamageCalculationService and sent out through ApplyHealSignal.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;
using React;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Passive
{
	[ReactExpose("Skills/PassiveSkill/", false, "")]
    public class LifeSteal: BaseSkillDamageComponent, IBalancingUser, IBalancingUser<LifeStealBalancing>
    {
		public LifeStealBalancing Balancing { get; set; }
       
        public void StealLifeFromLastAttack()
        {
	        HeroHealthChangedVO lastAttack = this.Hero.LastAttack;

	        // When no attack has been recorded, nothing is healed.
	        if (lastAttack != null)
	        {
		        // Abs makes the sign of the health change irrelevant: an amount of -200 with a
		        // LifeStealPercentage of 0.1 heals 20.
		        float lifeStealAmount = Mathf.Abs(lastAttack.Amount) * this.Balancing.LifeStealPercentage;

		        // The current react target is passed as the source of the heal and the hero as its
		        // receiver.
		        HealVO healVo = ServiceRegistry.Get<DamageCalculationService>().CreateHeal(this.reactData.Target, this.reactData.Hero, lifeStealAmount);

		        SignalRegistry<HealVO>.Get<ApplyHealSignal>().Dispatch(healVo);
	        }
            
        }
	}
}
