/*
 * Stores one flat movement speed modifier read straight from the spreadsheet, with no per-level
 * table; GetValue returns it as a MovementSpeed modifier.
 */
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing
{
	public class MoveSpeedModifierBalancing : ReactBalancingSO
	{
		[SpreadsheetCell]
		public float MoveSpeedModifier;

        public override float GetValue()
        {
            return MoveSpeedModifier;
        }

        public override ModifiableValueTypes GetModifiableType()
        {
            return ModifiableValueTypes.MovementSpeed;
        }
	}
}
