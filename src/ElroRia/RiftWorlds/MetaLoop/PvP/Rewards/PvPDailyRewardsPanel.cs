/*
 * Panel for the daily PvP rewards grid. Awake finds the grid and sets up its tooltips once.
 * ShowPanel makes the panel visible and loads the rewards from PvPDailyRewardService, then jumps
 * the scroller toward the player's rank. Register and UnRegister only forward to the grid's view
 * registration.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.MetaLoop.PvP;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Service;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.PvP.Rewards
{
    public class PvPDailyRewardsPanel : BaseUI
    {
        private PvPDailyRewardsGridController rewardsGridController;

        #region Overrides of Awake

        protected override void Awake()
        {
            base.Awake();
            rewardsGridController = GetUIComponent<PvPDailyRewardsGridController>("RewardGrid");
            rewardsGridController.SetUpTooltips();
        }

        #endregion

        public virtual void ShowPanel()
        {
            SetVisible(true);
            var service = ServiceRegistry.Get<PvPDailyRewardService>();
            rewardsGridController.UpdateData(service.GetDailyRewards());
            int playerRankIndex = service.GetPlayerRankIndex();
            // The index is halved and floored before jumping, e.g. 5 gives 2.5 and then 2, and 4
            // gives 2.
            playerRankIndex = Mathf.FloorToInt(playerRankIndex/2.0f);
            // The jump runs after UpdateData so the scroller already holds the new rows it is
            // asked to reach.
            rewardsGridController.myScroller.JumpToDataIndex(playerRankIndex, 0f, 0f, true);
        }

        public void Register()
        {
            rewardsGridController.RegisterView();
        }

        public void UnRegister()
        {
            rewardsGridController.UnRegisterView();
        }
    }
}
