/*
 * Leaderboard list that only selects the event leaderboard type for the shared PvP leaderboard
 * controller.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.PvpBattle;
using ElroRia.RiftWorlds.Assets;

namespace ElroRia.RiftWorlds.MetaLoop.PvP
{
    public class PvPDailyLeaderboardListController : PvPLeaderboardListController
    {
        public override PvPLeaderBoardType LeaderBoardType { get { return PvPLeaderBoardType.PVP_LEADER_BOARD_EVENT; } }
    }
}
