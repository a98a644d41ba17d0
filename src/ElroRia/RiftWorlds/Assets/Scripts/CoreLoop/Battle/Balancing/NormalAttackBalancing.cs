/*
 * Holds per-level normal attack inputs. SetLevel resolves an attack damage factor and a flat
 * attack damage for the same level, and GetValue reports only the flat damage as a Damage
 * modifier.
 */
using UnityEngine;

using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing
{
	public class NormalAttackBalancing : ReactBalancingSO
	{
		[SpreadsheetCell("AttackDamageFactor", true, "Entries"), SerializeField]
		private LevelRangeVO attackDamageFactor = new LevelRangeVO();

		[System.NonSerialized]
		public float AttackDamageFactor;
	
		[SpreadsheetCell("AttackDamage", true, "Entries"), SerializeField]
		private LevelRangeVO attackDamage = new LevelRangeVO();

		[System.NonSerialized]
		public float AttackDamage;

        public override void SetLevel(int level)
        {
            AttackDamageFactor = attackDamageFactor.GetValue(level);
            AttackDamage = attackDamage.GetValue(level);
        }

        /// <summary>
        /// The factor is not part of this result; it is exposed only through AttackDamageFactor.
        /// Both values stay 0 before SetLevel.
        /// </summary>
        public override float GetValue()
        {
            return AttackDamage;
        }

        public override ModifiableValueTypes GetModifiableType()
        {
            return ModifiableValueTypes.Damage;
        }
	}
}
