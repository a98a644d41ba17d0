using System;

namespace ElroRia.RiftWorlds.GeneralUtilities.ModifiableValues
{
    /// <summary>
    /// A hero's battle stat (attack speed, attack damage, move speed): its value from the hero's stats.
    /// Those that follow it hear of a change through OnValueChanged; the skills' modifiers change it.
    /// </summary>
    public class BattleFloatAttribute
    {
        private readonly float baseValue;

        public BattleFloatAttribute(float baseValue)
        {
            this.baseValue = baseValue;
        }

        public event Action OnValueChanged;

        public float GetFinalValue()
        {
            return baseValue;
        }
    }
}
