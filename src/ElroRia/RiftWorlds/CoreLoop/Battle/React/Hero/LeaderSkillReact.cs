/*
 * Applies a leader-skill buff to the current target. The hero's attribute for the requested type
 * gets a multiplicative LeaderSkillBuff modifier of BuffAmount, held by the hero's
 * HeroModifierComponent for Interval+1 seconds. Both values arrive through the two IBalancingUser
 * setters.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React;
using ElroRia.RiftWorlds.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using React;
using UnityEngine;

namespace ElroRia.RiftWorlds.CoreLoop.Battle.React.Hero {
	[ReactExpose("Hero/LeaderSkill/")]
	public class LeaderSkillReact : BaseReactBehaviour, IBalancingUser<BuffBalancing>, IBalancingUser<IntervalBalancing> {
		
		private BuffBalancing buffBalancing;
		private IntervalBalancing intervalBalancing;

		BuffBalancing IBalancingUser<BuffBalancing>.Balancing {
			set => buffBalancing = value;
		}
		IntervalBalancing IBalancingUser<IntervalBalancing>.Balancing {
			set => intervalBalancing = value;
		}

		public void SetLeaderSkillBuff(ModifiableValueTypes buffType) {
			var target = (HeroAdapter)GetTarget();
			// If the target is null, the buff is not applied. If the hero object has no
			// HeroModifierComponent, the buff is not applied either and a warning is logged.
			if (target == null)
				return;
			var targetHeroObject = HeroGameObjectManager.Instance.GetHeroGameObject(target.InGameId);
			var heroModifierComponent = targetHeroObject != null ? targetHeroObject.GetComponent<HeroModifierComponent>() : null;
			if (heroModifierComponent == null) {
				Debug.LogWarning($"No HeroModifierComponent found in hero {target.InGameId}");
				return;
			}

			// Example: an Interval of 5 gives a duration of 6 seconds. Calling this again before
			// expiry restarts the timer without changing the amount.
			heroModifierComponent.AddModifier(target.GetBattleAttribute(buffType), AttributeModifiers.LeaderSkillBuff, buffBalancing.BuffAmount, intervalBalancing.Interval+1);
		}
	}
}
