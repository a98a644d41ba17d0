using Com.Elroria.Riftworlds.Protobuf.Data.PvpBattle;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs
{
    /// <summary>
    /// A player's PvP rank: the league and the points in it, and, as a row of a leaderboard, the
    /// player, the leader of the player's team and the place on the board.
    /// </summary>
    public class PvPRankVO : ILeaderboardItem
    {
        public PvPLeagues League { get; set; }

        public int Amount { get; set; }

        public long PlayerId { get; set; }

        public string Name { get; set; }

        public int LeaderHeroConfigId { get; set; }

        public int Rank { get; set; }
    }
}
