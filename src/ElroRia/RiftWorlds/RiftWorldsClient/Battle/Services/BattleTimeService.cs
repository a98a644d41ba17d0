using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services
{
    /// <summary>
    /// The battle's clock: the time of the frames the battle ran since it started, counted from the
    /// BattleTimeUpdatedSignal of each frame, back to 0 when the battle is left; and the pace of each
    /// hero against the game's time: the caster of a running ultimate skill keeps real time, the others
    /// go with the game's time; and its fast mode, the game's time sped up by the configured factor
    /// until switched off or the battle is left.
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

        /// <summary>
        /// The speed of the hero's animations and effects against the game's time scale.
        /// </summary>
        public float GetTimeScaleForHero(int inGameId)
        {
            UltimateSkillService ultimateSkillService = ServiceRegistry.Get<UltimateSkillService>();
            if (ultimateSkillService.IsUltimateSkillRunning() && ultimateSkillService.GetRunningUltimateSkill().Hero.InGameId == inGameId)
            {
                return ExternalDependenciesRegistry.Get<ITimeScaleProvider>().GetInversedTimeScale(true);
            }
            return 1f;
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
