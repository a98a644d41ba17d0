using System.Collections.Generic;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.VOs
{
    /// <summary>
    /// An event's leaderboard: its top rows in rank order and the current player's own row.
    /// </summary>
    public class EventLeaderboardVO
    {
        public List<EventRankVO> Ranks;
        public EventRankVO MyRank;
    }
}
