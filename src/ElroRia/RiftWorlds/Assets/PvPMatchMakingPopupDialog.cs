/*
 * Drives a popup from PvP matchmaking state. While matchmaking runs it shows a searching panel.
 * Once an opponent is found it shows a match-up panel filled with both players' leaders and names.
 * It closes itself on abort. SetupDialog caches the child objects by path and
 * RegisterCore/UnRegisterCore add and remove the state listener. InitializeViewFromCore dispatches
 * a data request. The state handler uses the cached fields, which are only set in SetupDialog, so
 * SetupDialog must have run before any state update arrives.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase;
using static ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider.AssetsDatabase;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.Loading;
using ElroRia.RiftWorlds.MetaLoop.WM;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Entities;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Signals.Server;
using ElroRia.RiftWorlds.UI;
using UnityEngine;


namespace ElroRia.RiftWorlds.Assets
{
    public class PvPMatchMakingPopupDialog : BasePopup
    {
        private GameObject matchMakingPanel;
        private GameObject matchUpPanel;
        private BaseLabel titleLabel;
        private PlayerHeroButton playerLeaderCell;
        private PlayerHeroButton opponentLeaderCell;
        private BaseLabel playerName;
        private BaseLabel opponentName;

        #region Overrides of BaseUI

        protected override void SetupDialog()
        {
            base.SetupDialog();

            matchMakingPanel = GetGameObject("UICanvas/Background/MatchMakingPanel");
            matchUpPanel = GetGameObject("UICanvas/Background/MatchUpPanel");
            titleLabel = GetUIComponent<BaseLabel>("UICanvas/Background/TitleLabel");
            playerLeaderCell = GetUIComponent<PlayerHeroButton>("UICanvas/Background/MatchUpPanel/PlayerBackground/PlayerLeaderCell");
            opponentLeaderCell = GetUIComponent<PlayerHeroButton>("UICanvas/Background/MatchUpPanel/OpponentBackground/OppenentLeaderCell");
            playerName = GetUIComponent<BaseLabel>("UICanvas/Background/MatchUpPanel/PlayerName");
            opponentName = GetUIComponent<BaseLabel>("UICanvas/Background/MatchUpPanel/OpponentName");
        }

        protected override void RegisterCore()
        {
            // The listener receives the new PvPMatchStates value; UnRegisterCore removes the same
            // method, and once it runs state changes no longer touch this popup.
            SignalRegistry<PvPMatchStates>.Get<PvPMatchStateUpdatedSignal>().AddListener(OnPvPStateUpdated);
        }

        protected override void RegisterView() { }

        protected override void UnRegisterCore()
        {
            SignalRegistry<PvPMatchStates>.Get<PvPMatchStateUpdatedSignal>().RemoveListener(OnPvPStateUpdated);
        }

        protected override void UnRegisterView() { }

        protected override void InitializeViewFromCore()
        {
            // Nothing comes back from this call; the view only changes when a
            // PvPMatchStateUpdatedSignal reaches OnPvPStateUpdated.
            SignalRegistry.Get<PvPMatchmakingDataRequestSignal>().Dispatch();
        }

        #endregion

        /// <summary>
        /// States not named in the switch are ignored, so the panels and title keep whatever the
        /// last handled state set.
        /// </summary>
        private void OnPvPStateUpdated(PvPMatchStates state)
        {
            switch (state)
            {
                // Searching: only the matchmaking panel is visible and the match-up panel is
                // hidden.
                case PvPMatchStates.MatchMaking:
                    titleLabel.SetLabel("pvp_matchmaking_title");
                    matchMakingPanel.SetActive(true);
                    matchUpPanel.SetActive(false);
                    break;

                case PvPMatchStates.Found:
                    titleLabel.SetLabel("pvp_matchmaking_completed_title");
                    matchMakingPanel.SetActive(false);
                    matchUpPanel.SetActive(true);

                    {
                        // Leaders and names are read from the services at the moment Found is
                        // handled, so they must already hold the matched opponent's data by then.
                        var pvpService = ServiceRegistry.Get<PvPService>();
                        HeroVO playerLeader = pvpService.GetPlayerLeader();
                        playerLeaderCell.UpdateView(playerLeader);

                        // The local player's name comes from PlayerService, while the opponent's
                        // name and both leaders come from PvPService.
                        PlayerService playerService = ServiceRegistry.Get<PlayerService>();
                        playerName.SetLabel(playerService.GetCurrentPlayer().Name);

                        HeroVO opponentLeader = pvpService.GetOpponentLeader();
                        opponentLeaderCell.UpdateView(opponentLeader);
                        opponentName.SetLabel(pvpService.GetOpponentPlayerName());
                    }
                    break;

                // Abort closes the popup directly without toggling either panel.
                case PvPMatchStates.Aborted:
                    Close();
                    break;
            }
        }
    }
}
