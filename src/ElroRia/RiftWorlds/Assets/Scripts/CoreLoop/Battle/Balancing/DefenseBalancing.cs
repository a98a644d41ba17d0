/*
 * Resolves a per-level defense value from its spreadsheet table into Defense and reports it
 * through GetValue as a DamageResistance modifier.
 */
using UnityEngine;

using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing
{
	public class DefenseBalancing : ReactBalancingSO
	{
		[SpreadsheetCell("Defense", true, "Entries"), SerializeField]
		private LevelRangeVO defense = new LevelRangeVO();

		[System.NonSerialized]
		public float Defense;

        /// <summary>
        /// Call this with the current level before reading GetValue; before any call, the value is
        /// the float default of 0.
        /// </summary>
        public override void SetLevel(int level)
        {
            Defense = defense.GetValue(level);
        }

        public override float GetValue()
        {
            return Defense;
        }

        public override ModifiableValueTypes GetModifiableType()
        {
            return ModifiableValueTypes.DamageResistance;
        }
	}
}
