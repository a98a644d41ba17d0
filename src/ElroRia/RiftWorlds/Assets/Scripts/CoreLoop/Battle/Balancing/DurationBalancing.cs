/*
 * Resolves a per-level duration from its spreadsheet table and returns it from GetValue; this
 * class does not override the modifier type.
 */
using UnityEngine;

using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing
{
	public class DurationBalancing : ReactBalancingSO
	{
		[SpreadsheetCell("Duration", true, "Entries"), SerializeField]
		private LevelRangeVO duration = new LevelRangeVO();

		[System.NonSerialized]
		public float Duration;
        /// <summary>
        /// Returns 0 until SetLevel has run at least once.
        /// </summary>
        public override float GetValue()
        {
            return Duration;
        }
	
        public override void SetLevel(int level)
        {
            Duration = duration.GetValue(level);
        }
	}
}
