using System;
using System.Collections.Generic;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Balancing.VOs
{
    /// <summary>
    /// A point event's configuration: its texts, the conditions that earn points, the progress tiers
    /// (points needed, reward id) and the ranking tiers (best rank, reward id), both in ascending order.
    /// The server reads the conditions and tiers from the same asset.
    /// </summary>
    [Serializable]
    public class PointEventConfigurationVO : EventConfigurationVO
    {
        public List<EventConditionVO> Conditions = new List<EventConditionVO>();
        public List<ProgressTierVO> ProgressTiers = new List<ProgressTierVO>();
        public List<RankingTierVO> RankingTiers = new List<RankingTierVO>();

        [Serializable]
        public class ProgressTierVO
        {
            public int RequiredProgress;
            public int RewardId;
        }

        [Serializable]
        public class RankingTierVO
        {
            public int MinRank;
            public int RewardId;
        }
    }
}
