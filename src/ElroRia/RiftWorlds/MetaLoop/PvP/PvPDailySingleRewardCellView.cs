/*
 * Reward cell variant that shows only the amount label and ignores requests to move that label.
 * After each visibility update it puts the label last among its siblings, so Unity UI draws it
 * above the cell's other children.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items;
using ElroRia.RiftWorlds.MetaLoop.TeamSelection;
using UnityEngine;


namespace ElroRia.RiftWorlds.MetaLoop.PvP
{
    public class PvPDailySingleRewardCellView : ScrollListRewardCellView
    {
        #region Overrides of ScrollListRewardCellView

        public override void UpdateLabelPosition(bool moveLabelDown) { }

        protected override void UpdateLabel(BaseRewardListItem rewardListItem)
        {
            Label.SetLabel(rewardListItem.GetAmountLabel());
        }

        public override void OnCellViewVisibilityUpdated(bool visible)
        {
            base.OnCellViewVisibilityUpdated(visible);
            Label.transform.SetAsLastSibling();
        }

        #endregion
    }
}
