using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api
{
    /// <summary>
    /// Gives the battle system's timing values.
    /// </summary>
    public interface IBattleSystemConfigurationProvider
    {
        /// <summary>
        /// The wait of a team's ultimate skills: the global cooldown, and the one added for each
        /// ultimate the team used before (by their count).
        /// </summary>
        void GetCooldowns(out LevelRangeVO globalCooldown, out LevelRangeVO additionalGlobalCooldown);

        void GetAttackSpeedData(out float defaultAttackSpeed, out float maximalAttackSpeed, out float minimalCooldownMultiplier);

        float GetNextWaveDelay();

        float GetSwitchTargetTimer();

        float GetEndBattleSpeedModifier();

        /// <summary>
        /// How much faster the battle runs in fast mode.
        /// </summary>
        float GetFastModeSpeedModifier();
    }
}
