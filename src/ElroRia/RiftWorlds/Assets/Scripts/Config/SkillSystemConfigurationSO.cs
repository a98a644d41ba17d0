/*
 * Unity asset that holds battle-wide skill system settings: wave delay, speed modifiers, attack
 * speed bounds, a target switch timer and two level-range cooldown tables, each field tagged with
 * its key.
 */
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    public class SkillSystemConfigurationSO : ScriptableObject
    {
        [SpreadsheetCell("NextWaveDelay")]
        public float NextWaveDelay;
        
        [SpreadsheetCell("FastModeSpeedModifier")]
        public float FastModeSpeedModifier;
        
        [SpreadsheetCell("MinimalCooldownMultiplier")]
        public float MinimalCooldownMultiplier;
        
        [SpreadsheetCell("DefaultAttackSpeed")]
        public float DefaultAttackSpeed;
        
        [SpreadsheetCell("MaximalAttackSpeed")]
        public float MaximalAttackSpeed;
        
        /// <summary>
        /// Unlike the float fields, the two level-range fields pass two extra arguments, true and
        /// "Entries", to their attribute.
        /// </summary>
        [SpreadsheetCell("globalCooldown", true, "Entries")]
        public LevelRangeVO GlobalCooldownBalancing;
        
        [SpreadsheetCell("additionalGlobalCooldown", true, "Entries")]
        public LevelRangeVO AdditionalGlobalCooldownBalancing;
        
        [SpreadsheetCell("SwitchTargetTimer")]
        public float SwitchTargetTimer;
        
        [SpreadsheetCell("EndOfBattleSpeedModifier")]
        public float EndOfBattleSpeedModifier;
    }
}
