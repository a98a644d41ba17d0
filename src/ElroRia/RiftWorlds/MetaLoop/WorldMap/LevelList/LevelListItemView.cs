/*
 * Draws one row of the world-map level list: a one-based level number, the level name, up to three
 * stars from battle progress, a disabled overlay for unstarted levels, and the level's primary
 * reward. UpdateView may run many times on the same cell, so each call replaces the reward item.
 * Cell visibility changes are passed on to that reward item.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Pve;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.MetaLoop.Rewards;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.WorldMap.LevelList
{
    public class LevelListItemView : ScrollListCellView<WorldmapLevel>
    {
        private BaseLabel levelNumberText;
        private BaseLabel levelNameText;
        private GameObject rewardParent;
        private Image disabledImage;

        private Image[] starsImages;

        private BaseRewardListItem rewardListItem;

        protected override void Awake()
        {
            base.Awake();

            levelNumberText = GetUIComponent<BaseLabel>("LevelNumberText");
            levelNameText = GetUIComponent<BaseLabel>("LevelNameText");
            disabledImage = GetUIComponent<Image>("DisabledImage");
            rewardParent = GetGameObject("RewardParent");

            // The loop fetches Star1Image to Star3Image into indices 0 to 2.
            starsImages = new Image[3];
            for (var i = 1; i <= 3; i++)
            {
                starsImages[i - 1] = GetUIComponent<Image>("Stars/Star" + i + "Image");
            }
        }

        public override void UpdateView(WorldmapLevel level)
        {
            // LevelIndex is zero-based, so index 0 is displayed as "1".
            var levelNumber = level.LevelIndex + 1;
            levelNumberText.SetLabel(levelNumber.ToString());
            levelNameText.SetLabel(level.LevelName);

            // Only NotStarted disables the row. Any other progress value, including one that maps
            // to zero stars below, leaves the button enabled.
            if (level.Progress == PvEBattleProgress.NotStarted)
            {
                disabledImage.gameObject.SetActive(true);
                Button.SetEnabled(false);
            }
            else
            {
                disabledImage.gameObject.SetActive(false);
                Button.SetEnabled(true);
            }

            int totalStars;
            switch (level.Progress)
            {
                case PvEBattleProgress.OneStar:
                    totalStars = 1;
                    break;
                case PvEBattleProgress.TwoStars:
                    totalStars = 2;
                    break;
                case PvEBattleProgress.ThreeStars:
                    totalStars = 3;
                    break;
                default:
                    totalStars = 0;
                    break;
            }

            // For example, TwoStars gives totalStars 2, so indices 0 and 1 are shown and index 2
            // is hidden.
            for (var i = 0; i < starsImages.Length; i++)
            {
                // make stars with index inside totalStars range to be visible
                starsImages[i].gameObject.SetActive(totalStars >= i + 1);
            }

            // The previous reward item is told it is no longer visible before a fresh one replaces
            // it for the new level.
            rewardListItem?.OnVisibilityUpdated(false);
            rewardListItem = RewardHelper.CreatePossibleListItem(level.PrimaryReward);
            rewardListItem.UpdateView(rewardParent.transform, null);
        }

        /// <summary>
        /// Before the first UpdateView, rewardListItem is null and the call is skipped.
        /// </summary>
        public override void OnCellViewVisibilityUpdated(bool visible)
        {
            rewardListItem?.OnVisibilityUpdated(visible);
        }
    }
}
