using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.Services
{
    /// <summary>
    /// The player's inbox: RewardInboxModel holds what the server sent.
    /// </summary>
    public class RewardInboxService
    {
        /// <summary>
        /// Keeps the inbox the server sent and raises RewardInboxUpdatedSignal.
        /// </summary>
        public void SetEntries(IList<RewardInboxEntryVO> newEntries)
        {
            ModelRegistry.Get<RewardInboxModel>().SetEntries(newEntries);
            SignalRegistry.Get<RewardInboxUpdatedSignal>().Dispatch();
        }

        public int GetTotalCollectableRewardCount()
        {
            return ModelRegistry.Get<RewardInboxModel>().Entries.Count;
        }
    }
}
