/*
 * Scroll list cell that shows one reward. Awake caches the label position and the icon
 * placeholder. UpdateView sets the description and button text, then lets the reward item draw
 * itself into the cell at the placeholder. Visibility changes are passed on to the reward shown
 * last.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.TeamSelection
{
	public class ScrollListRewardCellView : ScrollListCellView<BaseRewardListItem>
    {
        public BaseLabel Label;
        public BaseLabel ButtonLabel;

        private RectTransform labelRect;
        private float labelYPos;

        private RectTransform placeholderPosition;

        private BaseRewardListItem reward;

        protected override void Awake()
        {
            base.Awake();

            if (Label != null)
            {
                labelRect = Label.GetComponent<RectTransform>();
                // The original Y is kept so UpdateLabelPosition offsets from it, not from the
                // current position.
                labelYPos = labelRect.anchoredPosition.y;
            }

            placeholderPosition = GetUIComponent<RectTransform>("Icon");
        }

        public override void UpdateView(BaseRewardListItem rewardListItem)
        {
            reward = rewardListItem;
            UpdateLabel(rewardListItem);
            
            if (ButtonLabel != null)
            {
                ButtonLabel.SetLabel(rewardListItem.ActionButtonLocaKey);
            }
            reward.UpdateView(transform, placeholderPosition);
        }

        public override void OnCellViewVisibilityUpdated(bool visible)
        {
            if (reward != null)
            {
                reward.OnVisibilityUpdated(visible);
            }
        }

        public void ShowButton(bool showButton)
        {
            if (Button != null)
            {
                Button.SetVisible(showButton);
            }
        }

        public virtual void UpdateLabelPosition(bool moveLabelDown)
        {
            float offset = 0;
            if (moveLabelDown)
            {
                // Moves the label 31 units below its original Y; repeated calls do not accumulate,
                // and false restores it. Label must be set, since labelRect is only cached then.
                offset = -31;
            }
            labelRect.anchoredPosition = new Vector2(labelRect.anchoredPosition.x, (labelYPos + offset));
        }

        protected virtual void UpdateLabel(BaseRewardListItem rewardListItem)
        {
            Label.SetLabel(rewardListItem.GetLocalizedDescription());
        }
    }
}
