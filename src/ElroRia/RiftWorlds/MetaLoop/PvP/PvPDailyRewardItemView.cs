/*
 * Renders one daily PvP reward bracket in a scroll list. It highlights the row when the bracket
 * holds the player's rank. Brackets topping out below rank 4 get a sprite, and all others get a
 * text label. A nested reward list is rebuilt from the bracket's reward on every update.
 */
using System;
using ElroRia.RiftWorlds.MetaLoop.BattleSetup;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.MetaLoop.Rewards;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Entities;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.PvP
{
    public class PvPDailyRewardItemView : ScrollListCellView<PvPDailyRewardEntity>
    {
        /// <summary>
        /// Indexed by rank minus one, so it needs at least three entries to cover ranks 1 to 3.
        /// </summary>
        [SerializeField]
        private Sprite[] rankSprites;

        private Image rankImage;
        private BaseLabel rankLabel;
        private RewardListController rewardListController;
        private GameObject playerBackground;

        protected override void Awake()
        {
            base.Awake();
            playerBackground = GetGameObject("PlayerBackground");
            rankImage = GetUIComponent<Image>("BannerImage/RankImage");
            rankLabel = GetUIComponent<BaseLabel>("BannerImage/RankLabel");
            rewardListController = GetUIComponent<RewardListController>("RewardsList/Controller");
        }

        #region Overrides of ScrollListCellView

        public override void UpdateView(PvPDailyRewardEntity reward)
        {
            playerBackground.SetActive(reward.IsPlayerRank);
            // Label and sprite are mutually exclusive and both depend only on MaximalRank being
            // below 4.
            rankLabel.SetVisible(reward.MaximalRank >= 4);
            rankImage.gameObject.SetActive(reward.MaximalRank < 4);

            if (reward.MaximalRank < 4)
            {
                // Example: a bracket with MaximalRank 3 uses rankSprites[2]; a MaximalRank of 0 or
                // less would index outside the array.
                rankImage.sprite = rankSprites[reward.MaximalRank - 1];
            }
            else
            {
                if (reward.MinimalRank == reward.MaximalRank)
                {
                    rankLabel.SetLabel(reward.MinimalRank.ToString());
                }
                else
                {
                    // Example: ranks 4 to 10 show "4", "-" and "10" on three separate lines; a
                    // single-rank bracket such as 5 to 5 shows just "5".
                    rankLabel.SetLabel(string.Concat(reward.MinimalRank, Environment.NewLine, "-", Environment.NewLine, reward.MaximalRank));
                }
            }

            var rewardListItems = RewardHelper.CreatePossibleRewardViews(reward.Reward);
            rewardListController.UpdateData(rewardListItems);
        }

        #endregion
    }
}
