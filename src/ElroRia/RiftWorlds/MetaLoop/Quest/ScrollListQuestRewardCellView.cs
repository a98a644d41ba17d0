/*
 * Reward cell for quest lists that keeps its label in place and shows only the reward's amount
 * text.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.MetaLoop.TeamSelection;

namespace ElroRia.RiftWorlds.MetaLoop.Quest
{
    public class ScrollListQuestRewardCellView : ScrollListRewardCellView
    {
        /// <summary>
        /// Left empty so the label never moves, whatever flag is passed.
        /// </summary>
        public override void UpdateLabelPosition(bool moveLabelDown)
        {
        }
        protected override void UpdateLabel(BaseRewardListItem rewardListItem)
        {
            this.Label.SetLabel(rewardListItem.GetAmountLabel());
        }
    }
}
