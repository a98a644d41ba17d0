/*
 * Progress bar of a point event, made of two reward tier lists. The progress tiers are driven by
 * the player's score, and the ranking tiers only by the event. Both lists are found by child name
 * in Awake.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Service;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
    public class PointEventProgressBar : BaseUI
    {
        private PointEventRankingRewardTierListController rankingTierListController;
        private PointEventProgressRewardTierListController progressTierListController;

        protected override void Awake()
        {
            base.Awake();

            progressTierListController = this.GetUIComponent<PointEventProgressRewardTierListController>("ProgressRewardTierList");
            rankingTierListController = this.GetUIComponent<PointEventRankingRewardTierListController>("RankingRewardTierList");

        }

        public void UpdateData(int eventId, int playerScore)
        {
            // The progress list gets the player's score, while the ranking list gets only the
            // event id.
            progressTierListController.UpdateData(eventId, playerScore);
            rankingTierListController.UpdateData(eventId);
        }
    }
}
