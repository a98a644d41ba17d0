using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services
{
    /// <summary>
    /// The battle's clock: the time of the frames the battle ran since it started, counted from the
    /// BattleTimeUpdatedSignal of each frame, back to 0 when the battle is left; and the pace of each
    /// hero against the game's time: the caster of a running ultimate skill keeps real time, the others
    /// go with the game's time.
    /// </summary>
    public class BattleTimeService
    {
        private float timeSinceBattleStarted;

        public BattleTimeService()
        {
            SignalRegistry<float>.Get<BattleTimeUpdatedSignal>().AddListener(OnBattleTimeUpdated);
            SignalRegistry.Get<StopBattleSignal>().AddListener(OnBattleStopped);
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
        }
    }
}
