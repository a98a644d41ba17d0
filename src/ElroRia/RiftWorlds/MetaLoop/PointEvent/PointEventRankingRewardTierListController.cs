/*
 * Scroll list of ranking reward tiers for a point event. UpdateData reads the event's finished
 * status and its ranking rewards from EventService and passes the list to the base controller.
 * GetCellView then draws each tier with the stored finished flag, so UpdateData must run before
 * the scroller builds cells.
 */
using System.Collections.Generic;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using EnhancedUI.EnhancedScroller;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Entity;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Service;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
    public class PointEventRankingRewardTierListController : ScrollListController<RankingEventRewardEntity>
    {
        /// <summary>
        /// Set in UpdateData and read for every cell built afterwards.
        /// </summary>
        private bool eventFinished;
        
        public void UpdateData(int eventId)
        {
            EventService eventService = ServiceRegistry.Get<EventService>();

            eventFinished = eventService.GetEventStatus(GameEventTypes.POINT_BASED_EVENT, eventId) ==
                            RiftWorldsClient.PointEvent.Enums.EventStatuses.EVENT_STATUS_FINISHED;
            
            IList<RankingEventRewardEntity> rewards =
                eventService.GetRankingRewards(GameEventTypes.POINT_BASED_EVENT, eventId);

            UpdateData(rewards);
        }

        public override EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex,
            int cellIndex)
        {
            PointEventRankingRewardTierView cellView =
                base.GetCellView(scroller, dataIndex, cellIndex) as PointEventRankingRewardTierView;
            // Unlike the progress list, the ranking reward view shows its check mark only when
            // this flag is true.
            cellView.UpdateView(data[dataIndex], eventFinished);

            return cellView;
        }

        public override float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // All tier cells share the prefab width.
            return CellView.GetComponent<UnityEngine.RectTransform>().sizeDelta.x;
        }
    }
}
