/*
 * Resolves a per-level damage reflection percentage from its spreadsheet table and tags it as a
 * Damage modifier.
 */
using UnityEngine;

using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing
{
	public class DamageReflectBalancing : ReactBalancingSO 
	{
		[SpreadsheetCell("DamageReflection", true, "Entries"), SerializeField]
		private LevelRangeVO damageReflectionPercentage = new LevelRangeVO();
		
		/// <summary>
		/// Filled by SetLevel and 0 until then. This class does not override GetValue, so this
		/// field is the only place here that exposes the resolved percentage.
		/// </summary>
		[System.NonSerialized]
		public float DamageReflectionPercentage;

        public override void SetLevel(int level)
        {
            DamageReflectionPercentage = damageReflectionPercentage.GetValue(level);
        }

        public override ModifiableValueTypes GetModifiableType()
        {
            return ModifiableValueTypes.Damage;
        }
	}
}
