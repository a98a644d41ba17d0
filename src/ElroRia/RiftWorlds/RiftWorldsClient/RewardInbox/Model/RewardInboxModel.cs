using System.Collections.Generic;
using Com.Elroria.Riftworlds.Protobuf.Data.Rewarddata;
using ElroRia.RiftWorlds.Communication.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.Model
{
    /// <summary>
    /// The rewards in the player's inbox as the server last sent them. An entry is of the type of its
    /// first reward part.
    /// </summary>
    public class RewardInboxModel : BaseModel
    {
        private readonly List<RewardInboxEntryVO> entries = new List<RewardInboxEntryVO>();

        public IList<RewardInboxEntryVO> Entries
        {
            get { return entries; }
        }

        public void SetEntries(IList<RewardInboxEntryVO> newEntries)
        {
            entries.Clear();
            entries.AddRange(newEntries);
        }

        public List<RewardInboxEntryVO> GetInboxEntries(RewardTypes rewardType)
        {
            return entries.FindAll(entry => entry.Reward.Rewards.Count > 0 && entry.Reward.Rewards[0].PossibleRewardConfiguration.Type == rewardType);
        }

        public int GetInboxEntryCount(RewardTypes rewardType)
        {
            return GetInboxEntries(rewardType).Count;
        }
    }
}
