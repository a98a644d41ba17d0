/*
 * Panel for the weekly PvP league rewards grid. Awake finds the grid and sets up its tooltips
 * once. ShowPanel loads leagues from PvPLeagueService in descending order and jumps toward the
 * player's league. Register and UnRegister only forward to the grid's view registration.
 */
using System.ComponentModel;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.MetaLoop.PvP;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Service;
using ElroRia.RiftWorlds.UI;
using UnityEngine;


namespace ElroRia.RiftWorlds.MetaLoop.PvP.Rewards
{
    public class PvPWeeklyRewardsPanel : BaseUI
    {
        private PvPWeeklyRewardsGridController rewardsGridController;

        #region Overrides of BaseUI

        protected override void Awake()
        {
            base.Awake();
            rewardsGridController = GetUIComponent<PvPWeeklyRewardsGridController>("RewardGrid");
            rewardsGridController.SetUpTooltips();
        }

        #endregion

        public virtual void ShowPanel()
        {
            SetVisible(true);

            var service = ServiceRegistry.Get<PvPLeagueService>();
            // Leagues are requested in descending order, and the grid shows them in exactly that
            // order.
            var leagues = service.GetLeagues(ListSortDirection.Descending);
            rewardsGridController.UpdateData(leagues);
            // Same halving as the daily panel: a player league index of 3 gives 1.5, floored to 1;
            // the jump comes after UpdateData so the rows exist.
            int leagueIndex = Mathf.FloorToInt(service.GetPlayerLeagueIndex()/2.0f);
            rewardsGridController.myScroller.JumpToDataIndex(leagueIndex, 0f, 0f, true);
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
