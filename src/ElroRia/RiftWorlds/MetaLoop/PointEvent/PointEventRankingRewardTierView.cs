/*
 * One ranking reward tier cell. It shows a localized rank caption, the reward icon and a rank
 * badge, all driven by the tier's MinRank.
 */
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Entity;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
    public class PointEventRankingRewardTierView : ScrollListCellView<RankingEventRewardEntity>
    {
        protected BaseLabel tierLabel;

        protected PointEventRankingRewardView rewardView;

        protected PointEventRankContainer rankContainer;

        protected override void Awake()
        {
            base.Awake();

            rewardView = GetUIComponent<PointEventRankingRewardView>("Reward");
            tierLabel = GetUIComponent<BaseLabel>("TierLabel");
            rankContainer = GetUIComponent<PointEventRankContainer>("Rank");
        }

        public virtual void UpdateView(RankingEventRewardEntity rewardTier, bool eventFinished)
        {
            // Rank 1 uses its own key with no argument. Any other MinRank fills the key's
            // argument, so MinRank 10 passes "10".
            if (rewardTier.MinRank == 1)
            {
                tierLabel.SetLabel("pointevent_rank_1st");
            }
            else
            {
                tierLabel.SetLabel("pointevent_rank_top_x", rewardTier.MinRank.ToString());
            }

            rewardView.UpdateView(rewardTier, eventFinished);
            // The badge uses the same MinRank, so a first-place tier hides the number there too.
            rankContainer.SetRank(rewardTier.MinRank);
        }
    }
}
