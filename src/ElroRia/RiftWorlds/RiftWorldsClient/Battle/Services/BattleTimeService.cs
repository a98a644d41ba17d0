using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services
{
    /// <summary>
    /// The battle's clock: the time of the frames the battle ran since it started, counted from the
    /// BattleTimeUpdatedSignal of each frame, back to 0 when the battle is left.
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
