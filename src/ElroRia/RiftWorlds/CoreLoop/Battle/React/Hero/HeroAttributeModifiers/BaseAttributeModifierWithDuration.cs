/*
 * Extends the modifier base with a DurationBalancing. Instead of writing the attribute directly,
 * it hands a multiplicative modifier to the target hero's HeroModifierComponent, which removes it
 * once the duration runs out.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers;
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using UnityEngine;

namespace ElroRia.RiftWorlds.CoreLoop.Battle.React.Hero.HeroAttributeModifiers {
	public class BaseAttributeModifierWithDuration<TBalancingType> : BaseModifierReactBehaviour<TBalancingType>, IBalancingUser<DurationBalancing> where TBalancingType : ReactBalancingSO {
		DurationBalancing IBalancingUser<DurationBalancing>.Balancing {
			set => durationBalancing = value;
		}

		private DurationBalancing durationBalancing;

		public void SetTimedAttributeModifier(AttributeModifiers type) {
			// Refreshes the target and attribute first. If the hero object has no
			// HeroModifierComponent, a warning is logged and nothing is applied.
			UpdateTarget();
			if (target != null) {
				var targetHeroObject = HeroGameObjectManager.Instance.GetHeroGameObject(target.InGameId);
				var heroModifierComponent = targetHeroObject != null ? targetHeroObject.GetComponent<HeroModifierComponent>() : null;
				if (heroModifierComponent == null) {
					Debug.LogWarning($"No HeroModifierComponent found in hero {target.InGameId}");
					return;
				}

				// The amount and duration come from the two balancing assets. Adding the same type
				// to the same attribute again only restarts the timer.
				heroModifierComponent.AddModifier(attribute, type, attributeBalancing.GetValue(), durationBalancing.GetValue());	
			}
		}
	}
}
