/*
 * Stores one flat max HP modifier read straight from the spreadsheet, with no per-level table;
 * GetValue returns it unchanged and tags it as MaxHP.
 */
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing
{
	public class HealthModifierBalancing : ReactBalancingSO
	{
		[SpreadsheetCell]
		public float HealthModifier;

        public override float GetValue()
        {
            return HealthModifier;
        }

        public override ModifiableValueTypes GetModifiableType()
        {
            return ModifiableValueTypes.MaxHP;
        }
	}
}
