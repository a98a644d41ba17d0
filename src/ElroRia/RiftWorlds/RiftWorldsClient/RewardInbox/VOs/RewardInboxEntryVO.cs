using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.VOs
{
    /// <summary>
    /// A reward waiting in the player's inbox.
    /// </summary>
    public class RewardInboxEntryVO
    {
        public long Id;
        public RewardVO Reward;
    }
}
