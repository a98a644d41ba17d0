/*
 * Shows one PvP leaderboard type, NORMAL_CHARTS unless a subclass overrides it. A PvP progress
 * signal calls RequestLeaderboardData, which clears the list and asks for that type. The shared
 * loaded signal then reaches OnLeaderboardLoaded, which ignores other types, copies the service's
 * ranks and hands them to the base list. Clicking a row fires the select event with this list's
 * type. RegisterCore and UnRegisterCore must be called in pairs so the listeners are removed.
 */
#region Using Directives

using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.Common.Leaderboards;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Signals.Server;
using PvPLeaderBoardType = Com.Elroria.Riftworlds.Protobuf.Data.PvpBattle.PvPLeaderBoardType;

#endregion

namespace ElroRia.RiftWorlds.Assets
{
    public class PvPLeaderboardListController : LeaderboardListController
    {
        #region Public Semi-Private Methods

        /// <summary>
        /// The same value picks the board to request and filters the loaded signals, so a subclass
        /// that overrides it changes both.
        /// </summary>
        public virtual PvPLeaderBoardType LeaderBoardType
        {
            get{ return PvPLeaderBoardType.NORMAL_CHARTS;}
        }

        #endregion
        #region Protected Methods

        protected override Dictionary<int, string> GetCellPrefabPaths()
        {
            var dict = new Dictionary<int,string>();
            // Maps each cell variant to its row prefab; a variant without an entry has no path in
            // this dictionary.
            dict[(int)CellVariants.Normal] = "Prefabs/MetaLoop/PvP/ScrollListPvPLeaderboardNormalCell";
            dict[(int)CellVariants.Gold] = "Prefabs/MetaLoop/PvP/ScrollListPvPLeaderboardGoldCell";
            dict[(int)CellVariants.Silver] = "Prefabs/MetaLoop/PvP/ScrollListPvPLeaderboardSilverCell";
            dict[(int)CellVariants.Bronze] = "Prefabs/MetaLoop/PvP/ScrollListPvPLeaderboardBronzeCell";

            return dict;
        }
        #endregion
        #region Public Methods

        public virtual void RegisterCore()
        {
            SignalRegistry<PvPLeaderBoardType>.Get<PvPLeaderboardDataLoadedSignal>().AddListener(OnLeaderboardLoaded);
            SignalRegistry.Get<PvPProgressDataReceivedSignal>().AddListener(RequestLeaderboardData);
        }

        public virtual void UnRegisterCore()
        {
            SignalRegistry<PvPLeaderBoardType>.Get<PvPLeaderboardDataLoadedSignal>().RemoveListener(OnLeaderboardLoaded);
            SignalRegistry.Get<PvPProgressDataReceivedSignal>().RemoveListener(RequestLeaderboardData);
        }

        /// <summary>
        /// The event is private; outside code subscribes only through AddSelectListener and
        /// RemoveSelectListener.
        /// </summary>
        private event GenericAction<PvPLeaderBoardType, RiftWorldsClient.PvP.VOs.PvPRankVO> selectEvent;

        public virtual void AddSelectListener(GenericAction<PvPLeaderBoardType, RiftWorldsClient.PvP.VOs.PvPRankVO> handler)
        {
            selectEvent += handler;
        }

        public virtual void RemoveSelectListener(GenericAction<PvPLeaderBoardType, RiftWorldsClient.PvP.VOs.PvPRankVO> handler)
        {
            selectEvent -= handler;
        }

        public override void RequestLeaderboardData()
        {
            ClearLeaderboard();
            SignalRegistry<PvPLeaderBoardType>.Get<PvPGetLeaderboardDataSignal>().Dispatch(LeaderBoardType);
        }

        private void OnLeaderboardLoaded(PvPLeaderBoardType leaderboardType)
        {
            // All leaderboard types share one loaded signal, so without this check every list
            // would reload whenever any board arrives.
            if(leaderboardType == LeaderBoardType)
            {
                var ranks = ServiceRegistry.Get<PvPLeaderboardService>().GetLeaderboardRanks(leaderboardType);
                var listRanks = new List<RiftWorldsClient.PvP.VOs.ILeaderboardItem>();

                // The ranks are copied into a new List<ILeaderboardItem>, which is the type the
                // overload below takes.
                foreach(var rank in ranks)
                {
                    listRanks.Add(rank);
                }

                // This calls the overload that takes a list, not this enum handler, so it does not
                // recurse.
                OnLeaderboardLoaded(listRanks);
            }
        }
        #endregion
        #region Protected Methods

        protected override void OnRankItemButtonClick(RiftWorldsClient.PvP.VOs.ILeaderboardItem rank)
        {
            base.OnRankItemButtonClick(rank);
            // The base handler runs first, and then selectedRank is cast to PvPRankVO and sent
            // with this list's type.
            GenericEventHandlerHelper.Fire(selectEvent, LeaderBoardType, (RiftWorldsClient.PvP.VOs.PvPRankVO) selectedRank);
        }
        #endregion
    }
}
