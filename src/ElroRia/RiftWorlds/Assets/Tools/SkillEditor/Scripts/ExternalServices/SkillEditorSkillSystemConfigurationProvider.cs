/*
 * Supplies fixed battle configuration to the skill editor in place of balancing data: zero
 * cooldowns, constant attack speed figures, and constant delay, timer and speed modifiers.
 */
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.Assets.Tools.SkillEditor.Scripts.ExternalServices
{
    public class SkillEditorSkillSystemConfigurationProvider : ExternalService, IBattleSystemConfigurationProvider
    {
        /// <summary>
        /// New range objects are created on every call and set with Set(0, 0), so callers never
        /// share an instance.
        /// </summary>
        public void GetCooldowns(out LevelRangeVO globalCooldown, out LevelRangeVO additionalGlobalCooldown)
        {
            globalCooldown = new LevelRangeVO();
            globalCooldown.Set(0, 0);
            
            additionalGlobalCooldown = new LevelRangeVO();
            additionalGlobalCooldown.Set(0, 0);
        }
        
        /// <summary>
        /// These values are constants and are not read from data, so editing a number here changes
        /// every editor battle.
        /// </summary>
        public void GetAttackSpeedData(out float defaultAttackSpeed, out float maximalAttackSpeed, out float minimalCooldownMultiplier)
        {
            defaultAttackSpeed = 100f;
            maximalAttackSpeed = 300f;
            minimalCooldownMultiplier = 0.2f;
        }

        public float GetNextWaveDelay()
        {
            return 0f;
        }
        
        public float GetFastModeSpeedModifier()
        {
            return 2f;
        }
        
        public float GetSwitchTargetTimer()
        {
            return 5f;
        }

        public float GetEndBattleSpeedModifier()
        {
            return 0.5f;
        }
    }
}
