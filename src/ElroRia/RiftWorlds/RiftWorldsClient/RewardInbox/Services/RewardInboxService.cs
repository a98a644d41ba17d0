using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.Services
{
    /// <summary>
    /// The rewards in the player's inbox as the server last sent them.
    /// </summary>
    public class RewardInboxService
    {
        private readonly List<RewardInboxEntryVO> entries = new List<RewardInboxEntryVO>();

        /// <summary>
        /// Keeps the inbox the server sent and raises RewardInboxUpdatedSignal.
        /// </summary>
        public void SetEntries(IList<RewardInboxEntryVO> newEntries)
        {
            entries.Clear();
            entries.AddRange(newEntries);
            SignalRegistry.Get<RewardInboxUpdatedSignal>().Dispatch();
        }

        public int GetTotalCollectableRewardCount()
        {
            return entries.Count;
        }
    }
}
