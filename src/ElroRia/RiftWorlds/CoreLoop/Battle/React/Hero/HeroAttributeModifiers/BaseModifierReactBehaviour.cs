/*
 * Generic base for React attribute modifiers. It receives its balancing asset through
 * IBalancingUser, then resolves the current target's BattleFloatAttribute for the balancing's
 * modifiable type. It sets or resets additive and multiplicative modifiers on that attribute,
 * keyed by an AttributeModifiers value. Every public method calls UpdateTarget first, so the
 * attribute belongs to the most recently resolved target.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React;
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.GeneralUtilities.ModifiableValues;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;

namespace ElroRia.RiftWorlds.CoreLoop.Battle.React.Hero.HeroAttributeModifiers {
	public class BaseModifierReactBehaviour<TBalancingType> : BaseReactBehaviour, IBalancingUser<TBalancingType> where TBalancingType : ReactBalancingSO {
		TBalancingType IBalancingUser<TBalancingType>.Balancing {
			set => attributeBalancing = value;
		}
		
		protected TBalancingType attributeBalancing;
		protected AttributeModifiers attributeModifier;
		protected HeroAdapter target;
		protected BattleFloatAttribute attribute;
		protected ModifiableValueTypes modifiableValueType;
		
		public void UpdateTarget() {
			// With no react target, target and attribute keep their previous values instead of
			// being cleared.
			if(reactData.Target == null)
				return;
			// A target that is not a HeroAdapter makes this cast throw InvalidCastException.
			target = (HeroAdapter) GetTarget();
			if (target == null)
				return;
			modifiableValueType = attributeBalancing.GetModifiableType();
			attribute = target.GetBattleAttribute(modifiableValueType);
		}
		
		/// <summary>
		/// This applies the value as an additive modifier, so it is cleared by
		/// ResetAdditiveModifier.
		/// </summary>
		public void SetAdditiveModifier(AttributeModifiers type) {
			UpdateTarget();
			if (target != null) {
				attributeModifier = type;
				attribute.SetAdditiveModifier(attributeModifier, attributeBalancing.GetValue());
			}
		}

		public void SetMultiplicativeModifier(AttributeModifiers type) {
			UpdateTarget();
			if (target != null) {
				attributeModifier = type;
				attribute.SetMultiplicativeModifier(attributeModifier, attributeBalancing.GetValue());
			}
		}

		/// <summary>
		/// Clears the entry for the given type, which need not match the type last stored in
		/// attributeModifier.
		/// </summary>
		public void ResetAdditiveModifier(AttributeModifiers type) {
			UpdateTarget();
			if (target != null) 
				attribute.ResetAdditiveModifier(type);
		}

		public void ResetMultiplicativeModifier(AttributeModifiers type) {
			UpdateTarget();
			if (target != null) 
				attribute.ResetMultiplicativeModifier(type);
		}
	}
}
