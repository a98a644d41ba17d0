using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Quest.Signals.Server
{
    /// <summary>
    /// Raised with the reward the server granted for a collected quest.
    /// </summary>
    public class CollectQuestRewardResponseSignal : Signal<RewardVO>
    {
    }
}
