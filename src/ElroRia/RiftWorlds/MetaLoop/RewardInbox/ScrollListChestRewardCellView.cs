using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items;
using ElroRia.RiftWorlds.MetaLoop.RewardInbox;
using ElroRia.RiftWorlds.MetaLoop.TeamSelection;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox
{
    /// <summary>
    /// Reward cell for chests, which have no resource label, so label updates are ignored.
    /// </summary>
    public class ScrollListChestRewardCellView : ScrollListRewardCellView
    {
        public ScrollListChestRewardCellView()
        {
        }

        public override void UpdateLabelPosition(bool moveLabelDown)
        {
            // Do nothing since there is no resource label.
        }

        protected override void UpdateLabel(BaseRewardListItem rewardListItem)
        {
            // Do nothing since there is no resource label.
        }
    }
}
