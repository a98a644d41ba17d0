/*
 * Selects the league PvP leaderboard type for the inherited leaderboard list; all other behaviour
 * comes from PvPLeaderboardListController unchanged.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.PvpBattle;

namespace ElroRia.RiftWorlds.MetaLoop.PvP
{
    public class PvPWeeklyLeagueLeaderboardListController : Assets.PvPLeaderboardListController
    {
        #region Overrides of PvPLeaderboardListController

        public override PvPLeaderBoardType LeaderBoardType
        {
            get { return PvPLeaderBoardType.PVP_LEADERBOARD_LEAGUE; }
        }

        #endregion
    }
}
