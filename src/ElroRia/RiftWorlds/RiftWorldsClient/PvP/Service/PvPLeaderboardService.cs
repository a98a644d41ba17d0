using System.Collections.Generic;
using Com.Elroria.Riftworlds.Protobuf.Data.PvpBattle;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Signals.Server;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvP.Service
{
    /// <summary>
    /// The PvP leaderboards as the server last sent them: a board asked for (PvPGetLeaderboardDataSignal)
    /// comes with its ranks, the player's own rank and the player's record, and is announced loaded
    /// (PvPLeaderboardDataLoadedSignal), or refused (PvpLeaderboardLoadingErrorSignal); another
    /// player's record asked for (PvPGetRecordSignal) is passed on as it comes.
    /// </summary>
    public class PvPLeaderboardService
    {
        private readonly Dictionary<PvPLeaderBoardType, List<PvPRankVO>> ranks = new Dictionary<PvPLeaderBoardType, List<PvPRankVO>>();
        private readonly Dictionary<PvPLeaderBoardType, PvPRankVO> playerRanks = new Dictionary<PvPLeaderBoardType, PvPRankVO>();
        private readonly Dictionary<PvPLeaderBoardType, PvPRecordVO> playerRecords = new Dictionary<PvPLeaderBoardType, PvPRecordVO>();

        public PvPLeaderboardService()
        {
            SignalRegistry<PvPLeaderBoardType>.Get<PvPGetLeaderboardDataSignal>().AddListener(LoadLeaderboard);
            SignalRegistry<PvPLeaderBoardType, long>.Get<PvPGetRecordSignal>().AddListener(LoadRecord);
        }

        public IEnumerable<PvPRankVO> GetLeaderboardRanks(PvPLeaderBoardType type)
        {
            List<PvPRankVO> boardRanks;
            return ranks.TryGetValue(type, out boardRanks) ? boardRanks : new List<PvPRankVO>();
        }

        public PvPRankVO GetCurrentPlayerRank(PvPLeaderBoardType type)
        {
            PvPRankVO rank;
            playerRanks.TryGetValue(type, out rank);
            return rank;
        }

        public PvPRecordVO GetCurrentPlayerRecord(PvPLeaderBoardType type)
        {
            PvPRecordVO record;
            playerRecords.TryGetValue(type, out record);
            return record;
        }

        /// <summary>
        /// Asks for a board by its value: the daily board, the weekly global or the weekly league board.
        /// </summary>
        private void LoadLeaderboard(PvPLeaderBoardType type)
        {
            Dictionary<string, object> request = new Dictionary<string, object> { { "board", (int)type } };
            ServiceRegistry.Get<RiftWorldsClientService>().Request("pvpLeaderboard", request, answer =>
            {
                ranks[type] = RiftWorldsClientService.Read<List<PvPRankVO>>(answer.GetProperty("ranks"));
                playerRanks[type] = RiftWorldsClientService.Read<PvPRankVO>(answer.GetProperty("playerRank"));
                playerRecords[type] = RiftWorldsClientService.Read<PvPRecordVO>(answer.GetProperty("record"));
                SignalRegistry<PvPLeaderBoardType>.Get<PvPLeaderboardDataLoadedSignal>().Dispatch(type);
            }, error => SignalRegistry.Get<PvpLeaderboardLoadingErrorSignal>().Dispatch());
        }

        private void LoadRecord(PvPLeaderBoardType type, long playerId)
        {
            Dictionary<string, object> request = new Dictionary<string, object> { { "playerId", playerId } };
            ServiceRegistry.Get<RiftWorldsClientService>().Request("pvpRecord", request, answer =>
            {
                SignalRegistry<PvPLeaderBoardType, PvPRecordVO>.Get<PvPRecordDataReceivedSignal>().Dispatch(type, RiftWorldsClientService.Read<PvPRecordVO>(answer));
            });
        }
    }
}
