/*
 * Keeps the timed multiplicative modifiers applied to one hero. AddModifier applies a value and
 * records its remaining time. Update counts each entry down by Time.deltaTime and resets it on
 * expiry, and the start of a new wave clears them all. The wave listener is attached only while
 * the component is enabled, and Unity skips Update while it is disabled, so timers pause then.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.GeneralUtilities.ModifiableValues;
using ElroRia.RiftWorlds.RiftWorldsClient.Waves.Signals;
using UnityEngine;

namespace ElroRia.RiftWorlds.CoreLoop.Battle.React.Hero.HeroAttributeModifiers {
	public class HeroModifierComponent : MonoBehaviour {
		private readonly List<ActiveModifier> activeModifiers = new List<ActiveModifier>();

		private void OnEnable() {
			SignalRegistry.Get<StartNextWaveSignal>().AddListener(OnNextWaveStarted);
		}

		private void OnDisable() {
			SignalRegistry.Get<StartNextWaveSignal>().RemoveListener(OnNextWaveStarted);
		}

		private void OnNextWaveStarted() {
			RemoveAllModifiers();
		}

		private void RemoveAllModifiers() {
			while (activeModifiers.Count > 0) {
				var activeModifier = activeModifiers[0];
				activeModifiers.RemoveAt(0);
				activeModifier.Value.ResetMultiplicativeModifier(activeModifier.ModifierType);
			}
		}

		public void AddModifier(BattleFloatAttribute attribute, AttributeModifiers type, float amount, float duration) {
			for (int i = 0; i < activeModifiers.Count; i++) {
				var modifier = activeModifiers[i];
				// A matching type on the same attribute only gets its timer restarted and the new
				// amount is ignored. For example, a duration of 5 set again with 2 seconds left
				// gives 5. ActiveModifier is a class, so this write changes the stored entry.
				if (modifier.ModifierType == type && modifier.Value == attribute) {
					modifier.RemainingTime = duration;
					return;
				}
			}

			activeModifiers.Add(new ActiveModifier {
				RemainingTime = duration,
				ModifierType = type,
				Value = attribute
			});
			attribute.SetMultiplicativeModifier(type, amount);
		}

		private void Update() {
			for (int i = 0; i < activeModifiers.Count; i++) {
				var activeModifier = activeModifiers[i];
				activeModifier.RemainingTime -= Time.deltaTime;
				if (activeModifier.RemainingTime <= 0) {
					// Decrementing i keeps the element that slides into slot i from being skipped.
					activeModifiers.RemoveAt(i--);
					activeModifier.Value.ResetMultiplicativeModifier(activeModifier.ModifierType);
				}
			}
		}

		private class ActiveModifier {
			public float RemainingTime;
			public BattleFloatAttribute Value;
			public AttributeModifiers ModifierType;
		}
	}
}
