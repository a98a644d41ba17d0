/*
 * Runs a popup that shows one rune through an embedded RuneInfoPanel and offers close, power-up,
 * unequip and sell actions. Show stores the rune and hero id, activates the object and picks which
 * buttons appear, and UpdateView then redraws from RuneService data. Sell and power-up do not
 * change the rune here: they open confirmation popups through OpenPopupSignal with a
 * RuneOperationContext, while unequip dispatches RuneUnequipSignal directly. The popup hides
 * itself when a sell response names its rune, and after a power-up it reloads the rune and
 * notifies OnPowerUpFinishedAction.
 */
namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes
{
    using ElroRia.RiftWorlds.Communication;
    using ElroRia.RiftWorlds.Communication.Manage;
    using ElroRia.RiftWorlds.Communication.Signals;
    using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
    using ElroRia.RiftWorlds.GeneralUtilities.Logging;
    using ElroRia.RiftWorlds.MetaLoop.WM;
    using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Helpers;
    using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Services;
    using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
    using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services;
    using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Service;
    using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Signals;
    using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
    using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
    using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
    using ElroRia.RiftWorlds.UI;

    using UnityEngine;

    public class RuneInfoPopupDialog : BaseUI
    {
        #region Fields

        /// <summary>
        /// Optional callback, fired after a power-up finishes and the view has been refreshed. When
        /// it is null, no one is notified.
        /// </summary>
        public GenericAction OnPowerUpFinishedAction;

        private BaseButton closeButton;

        private BaseButton powerUpButton;

        private BaseButton unequipButton;

        private BaseButton sellButton;

        private Transform maxLevelInfo;

        private RuneInfoPanel runeInfoPanel;

        private RuneVO runeVo;

        /// <summary>
        /// Hero passed along to unequip and power-up. Show defaults it to -1.
        /// </summary>
        private long heroId;

        #endregion Fields

        #region Public methods

        protected override void Awake()
        {
            base.Awake();

            this.closeButton = this.GetUIComponent<BaseButton>("PopupContainer/CloseButton");
            this.powerUpButton = this.GetUIComponent<BaseButton>("PopupContainer/ButtonBar/PowerUpButton");
            this.unequipButton = this.GetUIComponent<BaseButton>("PopupContainer/ButtonBar/UnequipButton");
            this.sellButton = this.GetUIComponent<BaseButton>("PopupContainer/ButtonBar/SellButton");
            this.maxLevelInfo = this.GetUIComponent<Transform>("PopupContainer/ButtonBar/MaxlevelText");
            this.runeInfoPanel = this.GetUIComponent<RuneInfoPanel>("PopupContainer/RuneInfoPanel");
            // The panel caches its labels in Init, so Init has to run here before any Show reaches
            // UpdateView.
            this.runeInfoPanel.Init();

            this.closeButton.AddPressedListener(new GenericAction(this.OnClosePressed));
            this.powerUpButton.AddPressedListener(new GenericAction(this.OnPowerUpPressed));
            this.unequipButton.AddPressedListener(new GenericAction(this.OnUnequipPressed));
            this.sellButton.AddPressedListener(new GenericAction(this.OnSellPressed));
        }

        private void OnEnable()
        {
            // The sell response listener lives only while the object is active. Hide deactivates
            // the object, which runs OnDisable and drops the listener again.
            SignalRegistry<int>.Get<RuneSellResponseSignal>().AddListener(this.OnRuneSold);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            SignalRegistry<int>.Get<RuneSellResponseSignal>().RemoveListener(this.OnRuneSold);
        }

        private void OnClosePressed()
        {
            this.Hide();
        }

        private void OnSellPressed()
        {
            var runeService = ServiceRegistry.Get<RuneService>();
            // Re-reads the rune from the service by id, and does nothing if the service no longer
            // holds it.
            RuneVO rune = runeService.GetRuneFromId(this.runeVo.RuneId);

            if (rune != null)
            {
                var runesConfigurationService = ServiceRegistry.Get<RunesConfigurationService>();
                var cost = runesConfigurationService.GetRuneSellCost(rune);
                var runeOperationContext = new RuneOperationContext(-1, rune.RuneId, RuneOperationType.Sell, cost, -1);
                Log.Info(LogCategory.UserInterface, 1, string.Format("OnSellPressed, id={0}", runeOperationContext.RuneId));
                // Only asks for confirmation. The sell itself is dispatched by the confirmation
                // popup after the user agrees, and OnRuneSold closes this popup when the response
                // arrives.
                SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.RuneEquipmentConfirmationPopup, runeOperationContext);
            }
        }

        #endregion Public methods

        #region Private methods

        public void Show(RuneVO runeVo, long heroId = -1, bool enableUnEquipBt = false)
        {
            this.heroId = heroId;
            this.runeVo = runeVo;
            // If the object has never been active, activating it runs Awake and OnEnable now, so
            // the buttons and the panel exist before UpdateView below.
            this.gameObject.SetActive(true);

            var contentGateService = ServiceRegistry.Get<ContentGateService>();
            bool mergeUnlocked = contentGateService.IsContentUnlocked(ContentGateTypes.RuneSystemMerge);
            // Sell and unequip never show together. With enableUnEquipBt true only unequip is
            // visible; otherwise sell appears once rune merging is unlocked.
            this.sellButton.SetVisible(mergeUnlocked && !enableUnEquipBt);
            this.unequipButton.SetVisible(enableUnEquipBt);

            this.UpdateView();
        }

        public void UpdateView()
        {
            // The panel looks the rune up again by id, so it shows the service's current copy
            // rather than the stored object.
            this.runeInfoPanel.InitializeViewData(this.runeVo.RuneId);
            this.ShowComponentsForRuneLevel(this.runeVo);

            var runesConfigurationService = ServiceRegistry.Get<RunesConfigurationService>();
            bool canBePoweredUp = runesConfigurationService.CanRuneBePoweredUp(this.runeVo);
            this.powerUpButton.SetEnabled(canBePoweredUp);
        }

        public void Hide()
        {
            this.gameObject.SetActive(false);
        }

        private void ShowComponentsForRuneLevel(RuneVO runeToPowerup)
        {
            var constants = ServiceRegistry.Get<RunesConfigurationService>();
            // When CanRuneBePoweredUp is true, the power-up button is shown and the max-level text
            // hidden. Otherwise the text takes the button's place.
            bool isMaxLevel = constants.CanRuneBePoweredUp(runeToPowerup);
            this.maxLevelInfo.gameObject.SetActive(!isMaxLevel);
            this.powerUpButton.SetVisible(isMaxLevel);
        }

        private void OnUnequipPressed()
        {
            SignalRegistry<long, int>.Get<RuneUnequipSignal>().Dispatch(this.heroId, this.runeVo.RuneId);
        }

        private void OnPowerUpPressed()
        {
            var poweUpCost = ServiceRegistry.Get<RunesConfigurationService>().GetRunePowerUpCost(this.runeVo);
            // OnPowerUpActionFinished travels inside the context, so the power-up popup can call
            // back into this dialog when it is done.
            var runeOperationContext = new RuneOperationContext(this.heroId, this.runeVo.RuneId, RuneOperationType.Powerup, poweUpCost, new GenericAction(this.OnPowerUpActionFinished));
            Log.Info(LogCategory.UserInterface, 1, string.Format("OnPowerUpPressed, hero={0}, id={1}", runeOperationContext.HeroId, runeOperationContext.RuneId));
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.RunePowerUpPopup, runeOperationContext);
        }

        private void OnPowerUpActionFinished()
        {
            // The service holds the rune as the power-up's answer sent it.
            this.runeVo = ServiceRegistry.Get<RuneService>().GetRuneFromId(this.runeVo.RuneId);
            // Redraws from the reloaded rune before notifying others, so listeners see the updated
            // popup.
            this.UpdateView();
            if (this.OnPowerUpFinishedAction != null)
            {
                GenericEventHandlerHelper.Fire(this.OnPowerUpFinishedAction);
            }
        }

        private void OnRuneSold(int runeId)
        {
            // Sell responses for other runes are ignored.
            if (this.runeVo.RuneId == runeId)
            {
                this.Hide();
            }
        }

        #endregion Private methods
    }
}
