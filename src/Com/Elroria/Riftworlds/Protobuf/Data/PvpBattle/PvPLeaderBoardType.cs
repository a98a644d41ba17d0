namespace Com.Elroria.Riftworlds.Protobuf.Data.PvpBattle
{
    /// <summary>
    /// The PvP leaderboards, as the server's protocol names them. The event board is the daily one,
    /// and the global and league boards are the weekly ones, under the names the lists ask for them.
    /// </summary>
    public enum PvPLeaderBoardType
    {
        NORMAL_CHARTS = 0,
        PVP_DAILY_LEADERBOARD = 1,
        PVP_LEADER_BOARD_EVENT = PVP_DAILY_LEADERBOARD,
        PVP_WEEKLY_GLOBAL_LEADERBOARD = 2,
        PVP_LEADERBOARD_GLOBAL = PVP_WEEKLY_GLOBAL_LEADERBOARD,
        PVP_WEEKLY_LEAGUE_LEADERBOARD = 3,
        PVP_LEADERBOARD_LEAGUE = PVP_WEEKLY_LEAGUE_LEADERBOARD
    }
}
