/*
 * Runs a single attack as a two-step coroutine for skill nodes. It builds the AttackVO through
 * DamageCalculationService, sends the attacker and receiver events, yields Continue, and only on
 * the next step dispatches ApplyDamageSignal before yielding Success. Because this is an iterator,
 * nothing runs, including the null check, until the caller starts enumerating it.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.General.ReactAssets.Events;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;
using React;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging
{
	/// <summary>
	/// Damage-related logic of skill components.
	/// 
	/// Included:
	/// - Attacking
	/// </summary>
	public class BaseSkillDamageComponent : ReactBehaviour 
	{
		#region Methods

		protected IEnumerator<NodeResult> AttackTarget(ITarget target, AttackTypes attackType, DamageTypes damageType, float initialDamageAmount, float damageFactor)
		{
			if (target != null)
			{
				DamageCalculationService damageCalculationService = ServiceRegistry.Get<DamageCalculationService>();
				AttackVO attackVo = damageCalculationService.CreateAttack(target, reactData.Hero, attackType, damageType, initialDamageAmount, damageFactor);

				ReactEvent.Send (new HeroExecutedAttackEvent{ Attacker = reactData.Hero });
				ReactEvent.Send (new HeroReceivedAttackEvent{ AttackVo = attackVo });

				// Splitting here lets event listeners react one step before damage is applied; the
				// same attackVo instance is dispatched afterwards.
				yield return NodeResult.Continue;

				SignalRegistry<AttackVO>.Get<ApplyDamageSignal>().Dispatch(attackVo);

				yield return NodeResult.Success;
			}
			else
			{
				// A null target produces no attack, event or signal.
				yield return NodeResult.Failure;
			}
		}

		#endregion
	}
}
