using System.Collections.Generic;

namespace ElroRia.RiftWorlds.GeneralUtilities.ModifiableValues
{
    /// <summary>
    /// A hero's battle flag (stunned, invincible): true while any of its sources holds it.
    /// </summary>
    public class BattleBoolAttribute
    {
        private readonly HashSet<BattleBoolModifiers> activeModifiers = new HashSet<BattleBoolModifiers>();

        public void SetModifier(BattleBoolModifiers modifier, bool value)
        {
            if (value)
            {
                activeModifiers.Add(modifier);
            }
            else
            {
                activeModifiers.Remove(modifier);
            }
        }

        public static implicit operator bool(BattleBoolAttribute attribute)
        {
            return attribute.activeModifiers.Count > 0;
        }
    }
}
