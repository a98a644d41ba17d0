namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External
{
    /// <summary>
    /// The engine's time scale: a scale times a multiplier, and a pause that stops time while keeping
    /// both.
    /// </summary>
    public interface ITimeScaleProvider
    {
        /// <summary>
        /// One over the time scale, to turn scaled time back into real time; 0 while paused unless
        /// ignorePause.
        /// </summary>
        float GetInversedTimeScale(bool ignorePause = false);

        void SetTimeScale(float timeScale);

        void ResetTimeScale();

        /// <summary>
        /// The factor the time scale is sped up by (2 for double speed), 1 normally.
        /// </summary>
        float GetTimeScaleMultiplier();

        void SetTimeScaleMultiplier(float timeScaleMultiplier);

        void SetPaused(bool isPaused);

        bool IsPaused();
    }
}
