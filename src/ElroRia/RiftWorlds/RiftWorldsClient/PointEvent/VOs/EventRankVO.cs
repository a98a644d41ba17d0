using ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.VOs
{
    /// <summary>
    /// A player's row of an event's leaderboard: the points gathered (Amount) and the rank they give.
    /// </summary>
    public class EventRankVO : ILeaderboardItem
    {
        public long PlayerId { get; set; }

        public string Name { get; set; }

        public int LeaderHeroConfigId { get; set; }

        public int Rank { get; set; }

        public int Amount { get; set; }
    }
}
