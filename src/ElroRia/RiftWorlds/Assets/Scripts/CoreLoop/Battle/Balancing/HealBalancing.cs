/*
 * Holds two per-level healing inputs: an ability power factor and a flat heal amount. SetLevel
 * resolves both from their spreadsheet tables.
 */
using UnityEngine;

using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing
{
	public class HealBalancing : ReactBalancingSO
	{
		[SpreadsheetCell("AbilityPowerFactor", true, "Entries"), SerializeField]
		private LevelRangeVO abilityPowerFactor = new LevelRangeVO();
	
		[SpreadsheetCell("Heal", true, "Entries"), SerializeField]
		private LevelRangeVO healAmount = new LevelRangeVO();

		[System.NonSerialized]
		public float AbilityPowerFactor;

		[System.NonSerialized]
		public float HealAmount;

        /// <summary>
        /// Both fields are set from the same level in one call, so they never describe different
        /// levels. Both stay 0 before the first call.
        /// </summary>
        public override void SetLevel(int level)
        {
            AbilityPowerFactor = abilityPowerFactor.GetValue(level);
            HealAmount = healAmount.GetValue(level);
        }
	}
}
