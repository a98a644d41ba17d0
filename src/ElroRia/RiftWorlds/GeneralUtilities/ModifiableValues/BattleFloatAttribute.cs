using System;

namespace ElroRia.RiftWorlds.GeneralUtilities.ModifiableValues
{
    /// <summary>
    /// A hero's battle stat (attack speed, attack damage): its value from the hero's stats, told to
    /// those that follow it when it changes.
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
