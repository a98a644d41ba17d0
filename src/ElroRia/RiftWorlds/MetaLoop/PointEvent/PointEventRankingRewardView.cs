/*
 * Ranking reward icon that shows the inherited check mark only once the event is finished and the
 * reward is collected.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Entity;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
    public class PointEventRankingRewardView : PointEventBaseRewardView
    {
        public override void UpdateView(EventRewardEntity rewardTier, bool eventFinished)
        {
            base.UpdateView(rewardTier, eventFinished);
            // Replaces whatever the base view set for the check mark, because this line runs after
            // base.UpdateView.
            checkMarkImage.gameObject.SetActive(eventFinished &&
                                                rewardTier.Status ==
                                                RiftWorldsClient.PointEvent.Enums.EventRewardStatuses
                                                    .EVENT_REWARD_STATUS_COLLECTED);
        }
    }
}
