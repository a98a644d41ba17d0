/*
 * Holds a per-level critical hit rate. SetLevel resolves the spreadsheet level table into
 * CritChance, and GetValue reports that number as a CriticalHitRate modifier.
 */
using UnityEngine;

using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing
{
	public class CritChanceBalancing : ReactBalancingSO
	{
		[SpreadsheetCell("CritChance", true, "Entries"), SerializeField]
		private LevelRangeVO critChance = new LevelRangeVO();

		/// <summary>
		/// Not serialized, so only the level table is saved; this field holds the value for the
		/// current level.
		/// </summary>
		[System.NonSerialized]
		public float CritChance;

        /// <summary>
        /// Must run before GetValue is read; until then CritChance keeps the float default of 0.
        /// </summary>
        public override void SetLevel(int level)
        {
            CritChance = critChance.GetValue(level);
        }

        public override float GetValue()
        {
            return CritChance;
        }

        public override ModifiableValueTypes GetModifiableType()
        {
            return ModifiableValueTypes.CriticalHitRate;
        }
	}
}
