/*
 * Plays the defeated heroes' flight into the crown chest panel on a PvP result screen. Configure
 * casts the context to PvPResultScreenContext, fills the heroes panel, passes the crown chest
 * inventory to the panel controller and decides whether to skip. EnterState then either completes
 * at once, or shows the overlay, lets the heroes pop in and flies each one to the chest panel
 * while the panel's progress is incremented. It hides the overlay before calling onComplete.
 * Register and UnRegister pair the controller's view and core registration.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.StateMachine.Linear;
using ElroRia.RiftWorlds.MetaLoop.RewardInbox.Chests;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Models;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Helpers;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Components
{
    public class PvPCrownChestBattleResultComponent : BaseUI, IBattleResultComponent, IBattleResultRegisterable, ILinearState
    {
        private GameObject overlay;
        private GameObject overlayBackground;
        private DefeatedHeroesPanel heroesPanel;
        private PvPResultScreenCrownChestPanelController crownChestPanelController;
        private Action onAnimationCompletedAction;
        private bool skipAnimation;

        public void Configure(ResultScreenContext context)
        {
            // The cast throws InvalidCastException for any other context type, so this component
            // only works with PvP results.
            var pvpContext = (PvPResultScreenContext) context;
            heroesPanel.SetHeroes(pvpContext.HeroesDefeated);
            overlay.SetActive(false);
            var crownChestInventory = ModelRegistry.Get<ChestModel>().CrownChestInventory;
            crownChestPanelController.UpdateData(ModelRegistry.Get<ChestModel>().CrownChestInventory);
            // Skipping when no heroes were defeated also keeps EnterState from calling AnimateIn
            // with no cells, because that method attaches its completion only to the last cell's
            // tween.
            skipAnimation = crownChestInventory.IsCrownChestOnCooldown|| pvpContext.HeroesDefeated.Count == 0;
        }

        public void Register()
        {
            crownChestPanelController.RegisterView();
            crownChestPanelController.RegisterCore();
        }

        public void UnRegister()
        {
            crownChestPanelController.UnRegisterView();
            crownChestPanelController.UnRegisterCore();
        }

        protected override void Awake()
        {
            base.Awake();
            crownChestPanelController = this.GetUIComponent<PvPResultScreenCrownChestPanelController>("CrownChestPanel");
            heroesPanel = this.GetUIComponent<DefeatedHeroesPanel>("Overlay/Heroes");
            overlay = this.GetGameObject("Overlay");
            overlayBackground = this.GetGameObject("Overlay/Back");
        }

        #region ILinearState

        public void EnterState(Action onComplete)
        {
            if (skipAnimation)
            {
                onComplete();
                return;
            }
            onAnimationCompletedAction = onComplete;
            overlay.SetActive(true);
            heroesPanel.AnimateIn(OnHeroesEntered);
        }

        private void OnHeroesEntered()
        {
            // The same 1 s delays both the first hero's departure and the background fade.
            var textDelay = 1f;
            heroesPanel.AnimateOutTo(crownChestPanelController.transform, textDelay, OnHeroExited, OnHeroesExited);
            TimedActionHelper.GameActionIn(() =>
            {
                overlayBackground.transform.DOFadeGraphics(0f, .5f);
                overlayBackground.transform.DOFadeText(0f, .5f);
            }, textDelay);
        }

        private void OnHeroExited()
        {
            // Runs once per hero as it reaches the panel, so progress rises by one for each
            // defeated hero.
            crownChestPanelController.IncrementUIProgress();
        }

        private void OnHeroesExited()
        {
            // Runs only after the last hero's arrival has already incremented the panel.
            overlay.SetActive(false);
            onAnimationCompletedAction();
        }

        #endregion
    }
}
