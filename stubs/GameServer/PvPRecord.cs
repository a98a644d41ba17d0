// Stand-in for the game server: a player's PvP standing, as the server keeps it.
namespace RiftWorldsServer
{
    /// <summary>
    /// A player's PvP standing: the league (the client's PvPLeagues name) and points, the matches won,
    /// the wins in a row now and at best, the best place reached on the global board, the opponent of
    /// the match started and not ended yet (0 when none), and the points won on the day (days since
    /// 1970, UTC) of the last match won.
    /// </summary>
    public class PvPRecord
    {
        public string League { get; set; }

        public int Points { get; set; }

        public int WinCount { get; set; }

        public int WinStreak { get; set; }

        public int HighestStreak { get; set; }

        public int HighestRank { get; set; }

        public long OpponentId { get; set; }

        public long Day { get; set; }

        public int DayPoints { get; set; }
    }
}
