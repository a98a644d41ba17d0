namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api
{
    /// <summary>
    /// Gives the battle system's timing values.
    /// </summary>
    public interface IBattleSystemConfigurationProvider
    {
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
