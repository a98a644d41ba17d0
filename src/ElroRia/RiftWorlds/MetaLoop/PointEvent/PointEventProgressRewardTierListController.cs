/*
 * Shows a horizontal scroll list of point-event progress reward tiers and sets a progress bar to
 * where the player's score sits among them. UpdateData(eventId, playerScore) asks EventService
 * whether the event is finished and for its progress rewards. It passes the list to the base
 * controller and then fills the bar. The scroller later calls GetCellView for each visible index,
 * and the finished flag stored earlier is handed to every tier cell. UpdateData must therefore run
 * before cells are built.
 */
using System.Collections.Generic;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using EnhancedUI.EnhancedScroller;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.MetaLoop.Common.api;
using ElroRia.RiftWorlds.MetaLoop.TeamSelection;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Entity;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Service;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
    public class PointEventProgressRewardTierListController : ScrollListController<ProgressEventRewardEntity>
    {
        /// <summary>
        /// Resolved by name in Awake. UpdateProgressBar writes to it, so Awake must have run first.
        /// </summary>
        private BaseProgressBar progressBar;
        /// <summary>
        /// Cached by UpdateData and read by every later GetCellView call. Cells built before
        /// UpdateData see false.
        /// </summary>
        private bool eventFinished;


        protected override void Awake()
        {
            base.Awake();

            progressBar = GetUIComponent<BaseProgressBar>("ProgressBar");
        }

        public void UpdateData(int eventId, int playerScore)
        {
            EventService eventService = ServiceRegistry.Get<EventService>();

            eventFinished = eventService.GetEventStatus(GameEventTypes.POINT_BASED_EVENT, eventId) ==
                            RiftWorldsClient.PointEvent.Enums.EventStatuses.EVENT_STATUS_FINISHED;

            IList<ProgressEventRewardEntity> rewards =
                eventService.GetProgressRewards(GameEventTypes.POINT_BASED_EVENT, eventId);

            // The base list is filled first, then the bar, from the same reward list. Tier order
            // in the cells and in the bar therefore match.
            UpdateData(rewards);
            UpdateProgressBar(rewards, playerScore);
        }

        public override EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex,
            int cellIndex)
        {
            PointEventProgressRewardTierView cellView =
                base.GetCellView(scroller, dataIndex, cellIndex) as PointEventProgressRewardTierView;
            // data[dataIndex] is the same entry the scroller asked for. The finished flag decides
            // how the reward cell draws its state.
            cellView.UpdateView(data[dataIndex], eventFinished);

            return cellView;
        }

        public override float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // Every cell gets the prefab's width, so all tiers are equally wide. This matches the
            // equal-width segments in UpdateProgressBar.
            return CellView.GetComponent<UnityEngine.RectTransform>().sizeDelta.x;
        }

        /// <summary>
        /// The bar is split into one equal segment per tier. A reached tier fills its segment, and
        /// the gap to the next tier is filled in proportion. Example: tiers 100, 200, 300 with
        /// score 150 give segment 1/3; i=0 adds 1/3, then 1/3*50/100 = 1/6 and stops, so progress
        /// is 0.5. With score 350 the loop adds 1/3 twice and the last-tier check adds 1/3, so
        /// progress is 1.0.
        /// </summary>
        private void UpdateProgressBar(IList<ProgressEventRewardEntity> progressRewards, int playerScore)
        {
            float cellSize = 1f / progressRewards.Count;
            float progress = 0f;
            // Stops one short of the end because each step reads the next tier's threshold at i +
            // 1.
            for (int i = 0; i < progressRewards.Count - 1; i++)
            {
                int currentTierPoints = progressRewards[i].RequiredProgress;
                if (playerScore >= currentTierPoints)
                {
                    progress += cellSize;
                }

                int nextTierPoints = progressRewards[i + 1].RequiredProgress;
                if (playerScore < nextTierPoints)
                {
                    progress += cellSize * (playerScore - currentTierPoints)
                                         / (nextTierPoints - currentTierPoints);
                    // Stops once the partial segment is added, so later tiers are not counted.
                    break;
                }
            }

            // The last tier has no next tier for the loop to check, so it is handled here. The
            // Count check keeps the index from running past an empty list.
            if (progressRewards.Count > 0 &&
                playerScore >= progressRewards[progressRewards.Count - 1].RequiredProgress)
            {
                progress += cellSize;
            }

            progressBar.Progress = progress;
        }
    }
}
