using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services
{
    /// <summary>
    /// The battle's clock: the time of the frames the battle ran since it started, counted from the
    /// BattleTimeUpdatedSignal of each frame, back to 0 when the battle is left; and its fast mode, the
    /// game's time sped up by the configured factor until switched off or the battle is left.
    /// </summary>
    public class BattleTimeService
    {
        private float timeSinceBattleStarted;

        public BattleTimeService()
        {
            SignalRegistry<float>.Get<BattleTimeUpdatedSignal>().AddListener(OnBattleTimeUpdated);
            SignalRegistry.Get<StopBattleSignal>().AddListener(OnBattleStopped);
        }

        public bool IsFastMode()
        {
            return ExternalDependenciesRegistry.Get<ITimeScaleProvider>().GetTimeScaleMultiplier() > 1f;
        }

        public void ToggleTimeScaleMultiplier()
        {
            float multiplier = IsFastMode() ? 1f : ExternalDependenciesRegistry.Get<IBattleSystemConfigurationProvider>().GetFastModeSpeedModifier();
            ExternalDependenciesRegistry.Get<ITimeScaleProvider>().SetTimeScaleMultiplier(multiplier);
        }

        public float GetTimeSinceBattleStarted()
        {
            return timeSinceBattleStarted;
        }

        private void OnBattleTimeUpdated(float deltaTime)
        {
            timeSinceBattleStarted += deltaTime;
        }

        private void OnBattleStopped()
        {
            timeSinceBattleStarted = 0;
            ExternalDependenciesRegistry.Get<ITimeScaleProvider>().SetTimeScaleMultiplier(1f);
        }
    }
}
