/*
 * One cell in the progress reward list. It shows the tier's required points as a plain number and
 * hands the reward and finished flag to its child reward view.
 */
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Entity;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
    public class PointEventProgressRewardTierView : ScrollListCellView<ProgressEventRewardEntity>
    {
        protected BaseLabel tierLabel;

        protected PointEventProgressRewardView rewardView;

        protected override void Awake()
        {
            base.Awake();

            rewardView = GetUIComponent<PointEventProgressRewardView>("Reward");
            tierLabel = GetUIComponent<BaseLabel>("TierLabel");
        }

        public virtual void UpdateView(ProgressEventRewardEntity rewardTier, bool eventFinished)
        {
            // The label is the raw RequiredProgress number, not a localization key.
            tierLabel.SetLabel(rewardTier.RequiredProgress.ToString());
            rewardView.UpdateView(rewardTier, eventFinished);
        }
    }
}
