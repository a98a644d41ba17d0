/*
 * Heals the react target by building a HealVO through DamageCalculationService and dispatching it
 * on ApplyHealSignal. One path uses the balanced heal amount plus the ability power factor. The
 * other treats the heal amount as a fraction of the Hero's base health. Both do nothing when there
 * is no target.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;
using React;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging
{
	/// <summary>
	/// Restores the health of the target.
	/// </summary>
	[ReactExpose("Damaging/", false, "")]
	public class Heal : ReactBehaviour, IBalancingUser, IBalancingUser<HealBalancing>
	{
		#region Properties

		public HealBalancing Balancing { get; set; }

		#endregion

		#region Methods

		public void ApplyHeal()
		{
			if (reactData.Target != null)
			{
				DamageCalculationService damageCalculationService = ServiceRegistry.Get<DamageCalculationService>();
				HealVO healVO = damageCalculationService.CreateHeal(reactData.Target, reactData.Hero, Balancing.HealAmount, Balancing.AbilityPowerFactor);

				SignalRegistry<HealVO>.Get<ApplyHealSignal>().Dispatch(healVO);
			}
		}

		public void ApplyHealByCasterHealthPercent ()
		{
			if (reactData.Target != null)
			{
				// HealAmount is a fraction here: a base health of 1000 and a value of 0.1 heal
				// 100, and the ability power factor is passed as 0.
				float healAmount = Hero.BaseHealth * Balancing.HealAmount;
				DamageCalculationService damageCalculationService = ServiceRegistry.Get<DamageCalculationService>();
				HealVO healVO = damageCalculationService.CreateHeal(reactData.Target, reactData.Hero, healAmount, 0);

				SignalRegistry<HealVO>.Get<ApplyHealSignal>().Dispatch(healVO);
			}
		}

		#endregion
	}
}
