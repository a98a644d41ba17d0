/*
 * Resolves a per-level resistance value into Resistance and reports it through GetValue as a
 * MagicResistance modifier.
 */
using UnityEngine;

using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing
{
	public class ResistanceBalancing : ReactBalancingSO
	{
		[SpreadsheetCell("Resistance", true, "Entries"), SerializeField]
		private LevelRangeVO resistance = new LevelRangeVO();

		[System.NonSerialized]
		public float Resistance;

        /// <summary>
        /// Must run before GetValue is read; until then Resistance holds the float default of 0,
        /// whatever the table contains.
        /// </summary>
        public override void SetLevel(int level)
        {
            Resistance = resistance.GetValue(level);
        }

        public override float GetValue()
        {
            return Resistance;
        }

        public override ModifiableValueTypes GetModifiableType()
        {
            return ModifiableValueTypes.MagicResistance;
        }
	}
}
