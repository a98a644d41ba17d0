using System;
using System.Collections.Generic;

namespace ElroRia.RiftWorlds.GeneralUtilities.ModifiableValues
{
    /// <summary>
    /// A hero's battle stat (attack speed, attack damage, move speed): its value from the hero's stats,
    /// changed by the skills' modifiers, one additive amount and one factor per source. Its final value is
    /// (base + the additive amounts) times the factors. Those that follow it hear of a change through
    /// OnValueChanged.
    /// </summary>
    public class BattleFloatAttribute
    {
        private readonly float baseValue;
        private readonly Dictionary<AttributeModifiers, float> additiveModifiers = new Dictionary<AttributeModifiers, float>();
        private readonly Dictionary<AttributeModifiers, float> multiplicativeModifiers = new Dictionary<AttributeModifiers, float>();

        public BattleFloatAttribute(float baseValue)
        {
            this.baseValue = baseValue;
        }

        public event Action OnValueChanged;

        public float GetFinalValue()
        {
            float value = baseValue;
            foreach (float amount in additiveModifiers.Values)
            {
                value += amount;
            }
            foreach (float factor in multiplicativeModifiers.Values)
            {
                value *= factor;
            }
            return value;
        }

        /// <summary>
        /// Sets the amount a source adds, replacing the one it added before.
        /// </summary>
        public void SetAdditiveModifier(AttributeModifiers source, float amount)
        {
            additiveModifiers[source] = amount;
            Changed();
        }

        public void ResetAdditiveModifier(AttributeModifiers source)
        {
            if (additiveModifiers.Remove(source))
            {
                Changed();
            }
        }

        /// <summary>
        /// Sets the factor of a source (1.2 raises the value by a fifth), replacing the one it set before.
        /// </summary>
        public void SetMultiplicativeModifier(AttributeModifiers source, float factor)
        {
            multiplicativeModifiers[source] = factor;
            Changed();
        }

        public void ResetMultiplicativeModifier(AttributeModifiers source)
        {
            if (multiplicativeModifiers.Remove(source))
            {
                Changed();
            }
        }

        private void Changed()
        {
            if (OnValueChanged != null)
            {
                OnValueChanged();
            }
        }
    }
}
