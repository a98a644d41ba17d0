/*
 * Balancing data holding one spreadsheet-filled attack speed modifier, which GetValue returns and
 * GetModifiableType reports as a FLOAT value.
 */
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing
{
	public class AttackSpeedModifierBalancing : ReactBalancingSO
	{
		[SpreadsheetCell("AttackSpeedModifier")]
		public float AttackSpeedModifier;


		public override float GetValue()
		{
			return AttackSpeedModifier;
		}

		public override ModifiableValueTypes GetModifiableType()
		{
			return ModifiableValueTypes.FLOAT;
		}
	}
}
