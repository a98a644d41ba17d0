/*
 * Holds per-level magic attack inputs. SetLevel resolves the ability power factor and the magic
 * damage for one level. GetValue and the Attack modifier type expose only the damage.
 */
using UnityEngine;

using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing
{
	public class MagicAttackBalancing : ReactBalancingSO
	{
		[SpreadsheetCell("AbilityPowerFactor", true, "Entries"), SerializeField]
		private LevelRangeVO abilityPowerFactor = new LevelRangeVO();

		[SpreadsheetCell("MagicDamage", true, "Entries"), SerializeField]
		private LevelRangeVO magicDamage = new LevelRangeVO();

		[System.NonSerialized]
		public float AbilityPowerFactor;
	
		[System.NonSerialized]
		public float MagicDamage;

        public override void SetLevel(int level)
        {
            AbilityPowerFactor = abilityPowerFactor.GetValue(level);
            MagicDamage = magicDamage.GetValue(level);
        }

        /// <summary>
        /// Returns MagicDamage alone. The factor is reachable only through AbilityPowerFactor, and
        /// both are 0 until SetLevel runs.
        /// </summary>
        public override float GetValue()
        {
            return MagicDamage;
        }

        public override ModifiableValueTypes GetModifiableType()
        {
            return ModifiableValueTypes.Attack;
        }
	}
}
