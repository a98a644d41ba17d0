/*
 * Exposes hero event handlers to React graphs under "Hero/Events/". Each handler takes a battle
 * event and returns Success when the event concerns the hero that owns this component, otherwise
 * Continue. Ownership is decided through the inherited BelongsToHero and UseEvent, which compare
 * in-game ids with reactData.Hero. Several handlers also retarget the hero by writing
 * reactData.Target through SetTarget, so a graph that reacts to damage can switch its target to
 * the attacker.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events;
using ElroRia.RiftWorlds.General.ReactAssets.Events;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Settings;
using ElroRia.RiftWorlds.RiftWorldsClient.Tracking;
using ElroRia.RiftWorlds.RiftWorldsClient.Waves;
using ElroRia.RiftWorlds.RiftWorldsClient.Waves.Signals;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Signals;
using React;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.GeneralUtilities.ModifiableValues;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events {
	[ReactExpose("Hero/Events/")]
	public class EventReceiver : ReactBehaviour {
		/// <summary>
		/// Succeeds on every battle start without checking which hero it concerns; the battle end
		/// and wave handlers below behave the same way.
		/// </summary>
		public virtual NodeResult OnBattleStarted(BattleStartedEvent ev) {
			return NodeResult.Success;
		}
		
		public virtual NodeResult OnHeroExecuteAttack (HeroExecutedAttackEvent ev) {
			// Succeeds when this hero is the attacker. The attacker is cast to IBattleHeroEntity,
			// so an attacker of any other type throws InvalidCastException.
			return UseEvent(((IBattleHeroEntity) ev.Attacker).InGameId);
		}
		

		public virtual NodeResult OnHeroReceivedDamage (HeroReceivedDamageEvent ev) {
			// Matches on the damaged hero, not on the attacker.
			return UseEvent(ev.HeroHealthVO.TargetIngameId);
		}
		
		public virtual NodeResult OnHeroReceivedRangedDamage (HeroReceivedDamageEvent ev) {
			// Only ranged hits on this hero count, and the attacker becomes the new target before
			// Success is returned.
			if (ev.HeroHealthVO.AttackType == AttackTypes.Ranged && BelongsToHero(ev.HeroHealthVO.TargetIngameId)) {
				SetTarget(ev.HeroHealthVO.AttackerIngameId);
				return NodeResult.Success;
			}
			return NodeResult.Continue;
		}
		
		public virtual NodeResult OnHeroReceivedMeleeDamage (HeroReceivedDamageEvent ev) {
			if (ev.HeroHealthVO.AttackType == AttackTypes.Melee && BelongsToHero(ev.HeroHealthVO.TargetIngameId)) {
				SetTarget(ev.HeroHealthVO.AttackerIngameId);
				return NodeResult.Success;
			}
			return NodeResult.Continue;
		}
		/// <summary>
		/// Succeeds when this hero made the attack and its AttackType equals the given type; the
		/// damaged hero is not checked.
		/// </summary>
		public virtual NodeResult OnHeroAttackedWithType (HeroReceivedDamageEvent damageEvent, AttackTypes attackType) {
			if (BelongsToHero(damageEvent.HeroHealthVO.AttackerIngameId) && damageEvent.HeroHealthVO.AttackType == attackType)
				return NodeResult.Success;
			return NodeResult.Continue;
		}
		
		public virtual NodeResult OnHeroDealtDamage (HeroReceivedDamageEvent damageEvent) {
			if (BelongsToHero(damageEvent.HeroHealthVO.AttackerIngameId))
				return NodeResult.Success;
			return NodeResult.Continue;
		}
		
		public virtual NodeResult OnHeroDealtDamageType (HeroReceivedDamageEvent damageEvent, DamageTypes damageType) {
			// Works like OnHeroDealtDamage but also requires the damage type to match; the next
			// handler adds the attack type as a third condition.
			if (BelongsToHero(damageEvent.HeroHealthVO.AttackerIngameId) && damageEvent.HeroHealthVO.DamageType == damageType)
				return NodeResult.Success;
			return NodeResult.Continue;
		}
		
		public virtual NodeResult OnHeroDealtDamageTypeWithAttackType (HeroReceivedDamageEvent damageEvent, DamageTypes damageType, AttackTypes attackType) {
			if (BelongsToHero(damageEvent.HeroHealthVO.AttackerIngameId) && damageEvent.HeroHealthVO.DamageType == damageType && damageEvent.HeroHealthVO.AttackType == attackType)
				return NodeResult.Success;
			return NodeResult.Continue;
		}

		public virtual NodeResult OnHeroDied (HeroDiedEvent ev) {
			return UseEvent(ev.Id);
		}
		
		public virtual NodeResult OnHeroAttacked (HeroReceivedDamageEvent ev) {
			// Damage-over-time ticks are ignored; any other hit succeeds when this hero is the
			// attacker.
			return ev.HeroHealthVO.AttackType != AttackTypes.Dot ? UseEvent(ev.HeroHealthVO.AttackerIngameId) : NodeResult.Continue;
		}

		public virtual NodeResult OnTargetAttacked(HeroReceivedDamageEvent ev) {
			// Requires a current target and succeeds only when that target hits this hero with a
			// non-DoT attack. For example, if target 7 attacks this hero, hero 7 is looked up
			// again and stored as reactData.Target.
			if (ev.HeroHealthVO.AttackType != AttackTypes.Dot && reactData.Target != null && ev.HeroHealthVO.AttackerIngameId == reactData.Target.InGameId && BelongsToHero(ev.HeroHealthVO.TargetIngameId)) {
				// The target is attacking the receiving hero, so it should also target back
				SetTarget(ev.HeroHealthVO.AttackerIngameId);
				return NodeResult.Success;
			}
			return NodeResult.Continue;
		}
		
		public virtual NodeResult OnProjectileHitTarget(ProjectileHitEvent ev) {
			// Reads reactData.Hero directly. When this hero's projectile hits a living target,
			// that target becomes the current one.
			if (ev.Attacker.InGameId == reactData.Hero.InGameId && ev.Target.IsAlive) {
				SetTarget(ev.Target.InGameId);
				return NodeResult.Success;
			}
			return NodeResult.Continue;
		}
		
		public virtual NodeResult OnBattleEnded (BattleEndedEvent ev) {
			return NodeResult.Success;
		}
		
		public virtual NodeResult OnStartNextWave (StartNextWaveEvent ev) {
			return NodeResult.Success;
		}
		
		public virtual NodeResult OnTransitToNextWave (TransitToNextWaveEvent ev) {
			return NodeResult.Success;
		}
	}
}
