/*
 * Resolves a per-level life steal percentage into LifeStealPercentage and reports its modifier
 * type as MaxHP.
 */
using UnityEngine;

using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing
{
	public class LifeStealBalancing : ReactBalancingSO
	{
		[SpreadsheetCell("LifeSteal", true, "Entries"), SerializeField]
		private LevelRangeVO lifeStealPercentage = new LevelRangeVO();

		/// <summary>
		/// Stays 0 until SetLevel runs. GetValue is not overridden here, so the percentage is
		/// exposed only through this field.
		/// </summary>
		[System.NonSerialized]
		public float LifeStealPercentage;

        public override void SetLevel(int level)
        {
            LifeStealPercentage = lifeStealPercentage.GetValue(level);
        }

        public override ModifiableValueTypes GetModifiableType()
        {
            return ModifiableValueTypes.MaxHP;
        }
	}
}
