/*
 * Leaderboard list for one point event. It loads ranks from the event service, keeps the player's
 * own rank, and forwards row clicks to outside listeners. UpdateData clears the list and fetches
 * the event's leaderboard. It then copies the ranks into a list of ILeaderboardItem and passes
 * that list to the base through OnLeaderboardLoaded. GetCellPrefabPaths maps cell keys 0 to 3 to
 * the normal, gold, silver and bronze row prefabs. Handlers added through AddSelectListener run
 * after the base has handled a click.
 */
using ElroRia.RiftWorlds.MetaLoop.Common.Leaderboards;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs;
using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
    public class PointEventLeaderboardListController : LeaderboardListController
    {
        /// <summary>
        /// Multicast delegate of selection handlers; it is null until the first handler is combined
        /// in.
        /// </summary>
        private ElroRia.RiftWorlds.RiftWorldsClient.Helpers.GenericAction<ILeaderboardItem> selectEvent;

        public ILeaderboardItem CurrentPlayerRank { get; private set; }

        protected override Dictionary<int, string> GetCellPrefabPaths()
        {
            Dictionary<int, string> cells = new Dictionary<int, string>();

            cells.Add(0, "Prefabs/MetaLoop/PointEvent/ScrollListPointEventLeaderboardNormalCell");
            cells.Add(1, "Prefabs/MetaLoop/PointEvent/ScrollListPointEventLeaderboardGoldCell");
            cells.Add(2, "Prefabs/MetaLoop/PointEvent/ScrollListPointEventLeaderboardSilverCell");
            cells.Add(3, "Prefabs/MetaLoop/PointEvent/ScrollListPointEventLeaderboardBronzeCell");

            return cells;
        }

        /// <summary>
        /// Empty hooks; the panel calls them next to its own signal registration.
        /// </summary>
        public virtual void RegisterCore()
        {
        }

        public virtual void UnRegisterCore()
        {
        }

        public virtual void AddSelectListener(ElroRia.RiftWorlds.RiftWorldsClient.Helpers.GenericAction<ILeaderboardItem> handler)
        {
            selectEvent = (GenericAction<ILeaderboardItem>)Delegate.Combine(selectEvent, handler);

        }

        public virtual void RemoveSelectListener(ElroRia.RiftWorlds.RiftWorldsClient.Helpers.GenericAction<ILeaderboardItem> handler)
        {
            selectEvent = (GenericAction<ILeaderboardItem>)Delegate.Remove(selectEvent, handler);
        }

        public virtual void UpdateData(int eventId)
        {
            this.ClearLeaderboard();

            EventService eventService = ServiceRegistry.Get<EventService>();
            EventLeaderboardVO eventLeaderboardVO = eventService.GetLeaderboardInfo(GameEventTypes.POINT_EVENT, eventId);

            // Kept so the panel can read the player's own rank right after this call.
            CurrentPlayerRank = eventLeaderboardVO.MyRank;

            List<ILeaderboardItem> ranks = new List<ILeaderboardItem>();
            // Copied element by element so the base receives a List<ILeaderboardItem>.
            for (int i = 0; i < eventLeaderboardVO.Ranks.Count; i++)
            {
                ranks.Add(eventLeaderboardVO.Ranks[i]);
            }

            OnLeaderboardLoaded(ranks);
            
        }

        protected override void OnRankItemButtonClick(ILeaderboardItem rank)
        {
            base.OnRankItemButtonClick(rank);
            // Fires the base's selectedRank field, not the rank argument.
            GenericEventHandlerHelper.Fire(selectEvent, selectedRank);
        }
    }
}
