using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Entity
{
    /// <summary>
    /// A running event as the server sends it: its id, title, configuration, when it ends (Unix
    /// seconds), its reward tiers with the player's statuses and its leaderboard.
    /// </summary>
    public class EventEntity
    {
        public int Id;
        public string TitleLocaKey;
        public int ConfigId;
        public long EndTime;
        public List<ProgressEventRewardEntity> ProgressRewards;
        public List<RankingEventRewardEntity> RankingRewards;
        public EventLeaderboardVO Leaderboard;
    }
}
