/*
 * Shows the PvP league the player has reached and the progress toward the next one, then waits for
 * the player to press OK. Configure hides the panel and fills the league icon, name and bar from
 * the new rank and PvPLeagueService. EnterState shows the panel, and OnPressedOk hides it again
 * and calls the stored onComplete. The OK listener is added on enable and cleared on disable, so
 * hiding in Configure and showing in EnterState never leaves it attached twice.
 */
using System;
using Core.Localization;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.GeneralUtilities.StateMachine.Linear;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine.UI;
using PvpLeagues = Com.Elroria.Riftworlds.Protobuf.Data.PvpBattle.PvPLeagues;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Components
{
    public class PvPLeaguePromotionBattleResultComponent : BaseUI, IBattleResultComponent, ILinearState
    {
        private BaseButton okButton;
        private BaseProgressBar progressBar;
        private Image leagueImage;
        private BaseLabel leagueName;
        private Action onAnimationCompleteAction;

        protected override void Awake()
        {
            base.Awake();
            okButton = this.GetUIComponent<BaseButton>("OkButton");
            progressBar = this.GetUIComponent<BaseProgressBar>("Background/ProgressBar");
            leagueImage = this.GetUIComponent<Image>("Background/BannerImage/LeagueImage");
            leagueName = this.GetUIComponent<BaseLabel>("Background/BannerImage/LeagueName");
        }

        protected void OnEnable()
        {
            okButton.AddPressedListener(OnPressedOk);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            okButton.RemoveAllPressedListeners();
        }

        private void OnPressedOk()
        {
            // Hiding first triggers OnDisable, which removes the OK listener before the next state
            // starts.
            gameObject.SetActive(false);
            onAnimationCompleteAction();
        }

        #region IBattleResultComponent

        public void Configure(ResultScreenContext context)
        {
            gameObject.SetActive(false);
            // The cast throws for any context that is not a PvPResultScreenContext.
            var pvpContext = (PvPResultScreenContext) context;
            var currentRank = pvpContext.NewRank;
            leagueImage.sprite = AssetsDatabase.PvPLeaguesIconProvider.GetAsset(currentRank.League);
            leagueName.SetLabel("pvp_league_name_" + currentRank.League);
            var leagueService = ServiceRegistry.Get<PvPLeagueService>();
            var leagueEntity = leagueService.GetLeagueEntity(currentRank.League);
            var nextLeagueEntity = leagueService.GetLeagueEntity(currentRank.League + 1);
            // When there is no entity for the next league, the player is in the top league and the
            // bar is shown full.
            if (nextLeagueEntity == null)
            {
                progressBar.Progress = 1;
                progressBar.SetLabel(Localize.Percentage(1));
            }
            else
            {
                // Progress is measured from the current league's threshold. Example: Amount 150,
                // current RequiredPoints 100 and next 200 give (150-100)/(200-100) = 0.5, labelled
                // "150 / 200".
                progressBar.Progress = (float) (currentRank.Amount - leagueEntity.RequiredPoints) / (nextLeagueEntity.RequiredPoints - leagueEntity.RequiredPoints);
                progressBar.SetLabel(currentRank.Amount + " / " + nextLeagueEntity.RequiredPoints);
            }
        }

        #endregion

        #region ILinearState

        public void EnterState(Action onComplete)
        {
            onAnimationCompleteAction = onComplete;
            gameObject.SetActive(true);
        }

        #endregion
    }
}
