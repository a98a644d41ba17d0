/*
 * Renders one PvP league row in the weekly rewards grid. It highlights the row when it is the
 * player's league and shows the league icon from PvPLeaguesIconProvider. It also sets a name label
 * keyed by the league and the points the league requires, then fills a reward grid from the
 * league's weekly reward.
 */
using static ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider.AssetsDatabase;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.MetaLoop.PvP.Rewards;
using ElroRia.RiftWorlds.MetaLoop.Rewards;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;
using Environment = System.Environment;


namespace ElroRia.RiftWorlds.MetaLoop.PvP
{
    public class PvPWeeklyRewardItemView : ScrollListCellView<PvPLeagueEntity>
    {
        private Image leagueImage;
        private BaseLabel nameLabel;
        private BaseLabel rankLabel;
        private RewardGridController rewardGridController;
        private GameObject playerBackground;

        #region Overrides of BaseUI

        protected override void Awake()
        {
            base.Awake();
            playerBackground = GetGameObject("PlayerBackground");
            leagueImage = GetUIComponent<Image>("BannerImage/LeagueImage");
            nameLabel = GetUIComponent<BaseLabel>("NameLabel");
            rankLabel = GetUIComponent<BaseLabel>("RankBackground/RankLabel");
            rewardGridController = GetUIComponent<RewardGridController>("RewardsList/Controller");
        }

        #endregion

        #region Overrides of ScrollListCellView

        public override void UpdateView(PvPLeagueEntity reward)
        {
            playerBackground.SetActive(reward.IsPlayerLeague);
            leagueImage.sprite = PvPLeaguesIconProvider.GetAsset(reward.League);
            // The key is built by appending the league value's string form to "pvp_league_name_",
            // so every league value needs a matching entry under that text.
            nameLabel.SetLabel("pvp_league_name_" + reward.League);
            // Required points are passed as an argument to the "pvp_points" label rather than
            // concatenated into the key as the name is.
            rankLabel.SetLabel("pvp_points", reward.RequiredPoints);

            // The grid is rebuilt from WeeklyReward on every UpdateView, so it always matches the
            // entity currently bound to this cell.
            var rewardListItems = RewardHelper.CreatePossibleRewardViews(reward.WeeklyReward);
            rewardGridController.UpdateData(rewardListItems);
        }

        #endregion
    }
}
