using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.VOs
{
    /// <summary>
    /// A reward waiting in the player's inbox: who sent it (a text id) and, for one that expires, when
    /// (Unix seconds; 0 for none).
    /// </summary>
    public class RewardInboxEntryVO
    {
        public int Id;
        public string Sender;
        public long ExpirationTimestamp;
        public RewardVO Reward;

        public bool IsExpirable
        {
            get { return ExpirationTimestamp > 0; }
        }
    }
}
