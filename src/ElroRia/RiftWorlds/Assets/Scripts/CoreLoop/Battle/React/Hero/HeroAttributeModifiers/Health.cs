/*
 * Gives React graphs health checks on the owning hero, expressed as fractions of BaseHealth. It
 * also offers a toggle for invincibility and a handler that caps a single incoming attack so it
 * cannot drop health below a set fraction.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using UnityEngine;
using React;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.General.ReactAssets.Events;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Network;
using ElroRia.RiftWorlds.RiftWorldsClient.Settings;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Tracking;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.GeneralUtilities.ModifiableValues;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers { 
	[ReactExpose("Hero/Attribute Modifiers/")]
	public class Health : ReactBehaviour {
		
		public bool GreaterThan(float healthPercentage) {
			return GetHealthPercentage() > healthPercentage;
		}
		
		public bool LessThan(float healthPercentage) {
			return GetHealthPercentage() < healthPercentage;
		}

		/// <summary>
		/// The band check is inclusive. Around(0.5, 0.05) is true at 0.53 health, since |0.5 -
		/// 0.53| = 0.03 &lt;= 0.05.
		/// </summary>
		public bool Around(float healthPercentage, float threshold) {
			return Mathf.Abs(healthPercentage-GetHealthPercentage()) <= threshold;
		}
		
		public bool HasFullHealth() {
			return GetHealthPercentage() == 1;
		}

		public void SetInvincible(bool isInvincible) {
			// Sets the invincibility flag under the FinisherIsProcessing modifier key;
			// IsInvincible reads the resulting value back from reactData.Hero.
			Hero.IsInvincible.SetModifier(BattleBoolModifiers.FinisherIsProcessing, isInvincible);
		}
		
		public bool IsInvincible() {
			return reactData.Hero.IsInvincible;
		}
		
		private float GetHealthPercentage() {
			// The float cast keeps the ratio fractional, so 250 of 1000 gives 0.25. A zero
			// BaseHealth yields infinity or NaN rather than an exception.
			return (float)Hero.Health / Hero.BaseHealth;
		}

		public NodeResult CheckHealthDropPercent(HeroReceivedAttackEvent ev, float percent) {
			if (!BelongsToHero(ev.AttackVo.TargetId) || !reactData.Hero.IsAlive) return NodeResult.Continue;
			// Changed to the percentage of health instead of an absolute value
			float producedAbsoluteHealthValue = Hero.BaseHealth * percent;
			float futureHealthValue = (Hero.Health - ev.AttackVo.DamageAmount);
			// Example: BaseHealth 1000 and percent 0.2 give a floor of 200. At Health 500, a
			// 400-damage attack would leave 100, so DamageAmount becomes 200, the attack goes to
			// SetHealth and is marked Blocked. Landing exactly on the floor also counts.
			if (futureHealthValue > producedAbsoluteHealthValue) {
				return NodeResult.Continue;
			}
			ev.AttackVo.DamageAmount = producedAbsoluteHealthValue;
			ServiceRegistry.Get<DamageCalculationService>().SetHealth(ev.AttackVo);
			ev.AttackVo.Blocked = true;
			return NodeResult.Success;
		}
	}
}
