using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Entity
{
    /// <summary>
    /// A reward tier of an event as the server sends it: its reward's id and status; Reward is the
    /// reward's configuration, looked up by the id when the event arrives.
    /// </summary>
    public class EventRewardEntity
    {
        public int RewardId;
        public EventRewardStatuses Status;
        public RewardConfigurationVO Reward;
    }
}
