/*
 * Reward icon for a progress tier. It adds two tag images to the base reward view and switches
 * them by the reward's status. The base view is updated first, and this class then overrides the
 * check mark's visibility set there.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Entity;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
    public class PointEventProgressRewardView : PointEventBaseRewardView
    {
        private UnityEngine.UI.Image tagImage;
        private UnityEngine.UI.Image highlightTagImage;

        protected override void Awake()
        {
            base.Awake();
            tagImage = GetUIComponent<UnityEngine.UI.Image>("Tag");
            highlightTagImage = GetUIComponent<UnityEngine.UI.Image>("HighlightTag");
        }

        public override void UpdateView(EventRewardEntity rewardTier, bool eventFinished)
        {
            base.UpdateView(rewardTier, eventFinished);
            
            RiftWorldsClient.PointEvent.Enums.EventRewardStatuses rewardStatus = rewardTier.Status;
            // Any status other than NOT_UNLOCKED counts as reached. In that case the inherited
            // check mark and the highlight tag show. Only a not-unlocked reward shows the plain
            // tag, so exactly one of the two tags is visible. The event-finished flag does not
            // affect these images.
            checkMarkImage.gameObject.SetActive(rewardStatus != RiftWorldsClient.PointEvent.Enums.EventRewardStatuses.EVENT_REWARD_STATUS_NOT_UNLOCKED);
            highlightTagImage.gameObject.SetActive(rewardStatus !=
                                                   RiftWorldsClient.PointEvent.Enums.EventRewardStatuses.EVENT_REWARD_STATUS_NOT_UNLOCKED);
            tagImage.gameObject.SetActive(rewardStatus == RiftWorldsClient.PointEvent.Enums.EventRewardStatuses.EVENT_REWARD_STATUS_NOT_UNLOCKED);
        }
    }
}
