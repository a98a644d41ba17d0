/*
 * Asks the user to confirm an equip, unequip or sell of one rune, using the RuneOperationContext
 * passed when the popup was opened. InitializeViewFromCore picks localized title and message texts
 * from the operation type, shows the rune's star level and slides the container in. The buttons
 * stay disabled until that slide ends. Both close and confirm slide the container out, reset its
 * pose and close the popup, but only the confirm path then dispatches the matching rune signal;
 * nothing is sent on close or no.
 */
namespace ElroRia.RiftWorlds.MetaLoop.Shop
{
    using DG.Tweening;

    using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Helper;
    using ElroRia.RiftWorlds.Communication;
    using ElroRia.RiftWorlds.Communication.Manage;
    using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
    using ElroRia.RiftWorlds.GeneralUtilities.Logging;
    using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes;
    using ElroRia.RiftWorlds.MetaLoop.WM;
    using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
    using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Service;
    using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Signals;
    using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
    using ElroRia.RiftWorlds.UI;

    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Rune equip confirmation popup
    /// </summary>
    public class RuneEquipmentConfirmationPopupDialog : BasePopup
    {
        #region Fields

        /// <summary>
        /// Tween lengths in seconds for sliding the container in and out.
        /// </summary>
        private const float moveInDuration = 0.25f;

        private const float moveOutDuration = 0.25f;

        [SerializeField]
        private RectTransform popupContainer;

        [SerializeField]
        private BaseLabel titleText;

        [SerializeField]
        private BaseLabel confirmationText;

        [SerializeField]
        private BaseButton closeButton;

        [SerializeField]
        private BaseButton yesButton;

        [SerializeField]
        private BaseButton noButton;

        [SerializeField]
        private RuneStarLevelComponent runeStarLevelComponent;

        /// <summary>
        /// Set in InitializeViewFromCore and read again when Yes finishes its animation, after
        /// Close has already been called.
        /// </summary>
        private RuneOperationContext runeOperationContext;

        #endregion Fields

        #region Public methods

        protected override void SetupDialog()
        {
            base.SetupDialog();
        }

        protected override void RegisterCore()
        {
        }

        protected override void RegisterView()
        {
            this.yesButton.AddPressedListener(new GenericAction(this.OnYesPressed));
            this.noButton.AddPressedListener(new GenericAction(this.OnClosePressed));
            this.closeButton.AddPressedListener(new GenericAction(this.OnClosePressed));
        }

        protected override void UnRegisterCore()
        {
        }

        /// <summary>
        /// Removing all listeners keeps a later RegisterView from adding second copies, which would
        /// run each handler more than once per press.
        /// </summary>
        protected override void UnRegisterView()
        {
            this.noButton.RemoveAllPressedListeners();
            this.closeButton.RemoveAllPressedListeners();
            this.yesButton.RemoveAllPressedListeners();
        }

        protected override void InitializeViewFromCore()
        {
            this.runeOperationContext = this.GetContext<RuneOperationContext>();

            string parseKey = string.Empty;
            var confirmationTextStr = string.Empty;
            // Only Equip, Unequip and Sell have texts. Any other type, such as Powerup, leaves the
            // confirmation label empty and parseKey with no suffix.
            switch (this.runeOperationContext.OperationType)
            {
                case RuneOperationType.Equip:
                    parseKey = "equip";
                    // Equip's message takes no argument, while the other two fill in the cost as a
                    // formatted string.
                    confirmationTextStr = global::Core.Localization.Localize.Text("runes_popup_confirmation_" + parseKey);
                    break;
                case RuneOperationType.Unequip:
                    parseKey = "unequip";
                    var replaceString = GameDataStringsHelper.GetCostString(this.runeOperationContext.Cost);
                    confirmationTextStr = global::Core.Localization.Localize.Text("runes_popup_confirmation_" + parseKey, replaceString);
                    break;
                case RuneOperationType.Sell:
                    parseKey = "sell";
                    // replaceString was declared in the Unequip section. All sections of a switch
                    // share one scope, so it is only assigned here.
                    replaceString = GameDataStringsHelper.GetCostString(this.runeOperationContext.Cost);
                    confirmationTextStr = global::Core.Localization.Localize.Text("runes_popup_confirmation_" + parseKey, replaceString);
                    break;
                default:
                    break;
            }

            // TITLE
            this.titleText.SetLabel(global::Core.Localization.Localize.Text("runes_popup_title_" + parseKey));

            this.confirmationText.SetLabel(confirmationTextStr);

            RuneService runeService = ServiceRegistry.Get<RuneService>();
            RuneVO rune = runeService.GetRuneFromId(this.runeOperationContext.RuneId);
            // The rune is fetched from the service by id, so the star level reflects the rune's
            // current state.
            runeStarLevelComponent.UpdateRuneData(rune);

            // MoveIn keeps the three buttons disabled until its slide completes, regardless of the
            // interaction flag set next.
            this.MoveIn();

            this.SetUserInteractionEnabled(true);
        }

        #endregion Public methods

        #region Private methods

        public void MoveIn()
        {
            this.SetButtonsEnabled(false);

            // DOComplete first jumps any running tween on the container to its end, so a new slide
            // does not start from a half-animated pose.
            this.popupContainer.transform.DOComplete();
            // From() animates from the given values to the current ones. The container grows from
            // a 0.45 by 0.65 scale and drops from one screen height above down to its resting
            // position.
            this.popupContainer.transform.DOScale(new Vector3(0.45f, 0.65f, 1.0f), moveInDuration).From().SetEase(Ease.InCubic);

            this.popupContainer.DOComplete();
            this.popupContainer.DOAnchorPos(new Vector2(0.0f, Screen.height), moveInDuration, false).From()
                .SetEase(Ease.OutSine)
                .OnComplete(() =>
                {
                    // Only the position tween re-enables the buttons. Both tweens last
                    // moveInDuration, so they end together.
                    this.SetButtonsEnabled(true);
                });
        }

        private void OnClosePressed()
        {
            this.SetButtonsEnabled(false);

            // Leaves upward, the reverse of MoveIn; OnYesPressed leaves downward instead.
            this.popupContainer.transform.DOScale(new Vector3(0.45f, 0.65f, 1.0f), moveOutDuration).SetEase(Ease.OutCubic);
            this.popupContainer.DOAnchorPos(new Vector2(0.0f, Screen.height), moveOutDuration, false)
                .SetEase(Ease.InSine)
                .OnComplete(() =>
                {
                    // Resets to the rest pose before closing, because the next MoveIn animates
                    // from its start values toward whatever pose the container has at that time.
                    this.popupContainer.anchoredPosition = Vector2.zero;
                    this.popupContainer.localScale = new Vector3(1f, 1f, 1.0f);
                    this.Close();
                });
        }

        private void OnYesPressed()
        {
            this.SetButtonsEnabled(false);

            this.popupContainer.transform.DOScale(new Vector3(0.45f, 0.65f, 1.0f), moveOutDuration).SetEase(Ease.OutCubic);
            this.popupContainer.DOAnchorPos(new Vector2(0.0f, -Screen.height), moveOutDuration, false)
                .SetEase(Ease.InSine)
                .OnComplete(() =>
                {
                    this.popupContainer.anchoredPosition = Vector2.zero;
                    this.popupContainer.localScale = new Vector3(1f, 1f, 1.0f);
                    this.Close();

                    // The rune action is dispatched only after the slide-out, about 0.25 seconds
                    // after the press, and after Close. Powerup and any other type send nothing.
                    switch (this.runeOperationContext.OperationType)
                    {
                        case RuneOperationType.Equip:

                            Log.Info(LogCategory.UserInterface, 1, string.Format("Rune equip, hero={0}, id={1}", this.runeOperationContext.HeroId, this.runeOperationContext.RuneId));
                            SignalRegistry<long, int>.Get<RuneEquipSignal>().Dispatch(this.runeOperationContext.HeroId, this.runeOperationContext.RuneId);
                            break;

                        case RuneOperationType.Unequip:

                            Log.Info(LogCategory.UserInterface, 1, string.Format("Rune unequip, hero={0}, id={1}", this.runeOperationContext.HeroId, this.runeOperationContext.RuneId));
                            SignalRegistry<long, int>.Get<RuneUnequipSignal>().Dispatch(this.runeOperationContext.HeroId, this.runeOperationContext.RuneId);
                            break;
                        case RuneOperationType.Sell:
                            Log.Info(LogCategory.UserInterface, 1, string.Format("Rune sell, id={0}", this.runeOperationContext.RuneId));
                            // Sell sends the rune id with the context's PveBattleId, whereas equip
                            // and unequip send the hero and rune ids.
                            SignalRegistry<int, int>.Get<RuneSellSignal>().Dispatch(this.runeOperationContext.RuneId, this.runeOperationContext.PveBattleId);
                            break;

                        default:
                            break;
                    }
                });
        }


        /// <summary>
        /// All three are toggled together, so no button can start a second animation or dispatch
        /// while one is running.
        /// </summary>
        private void SetButtonsEnabled(bool enabled)
        {
            this.closeButton.SetEnabled(enabled);
            this.noButton.SetEnabled(enabled);
            this.yesButton.SetEnabled(enabled);
        }

        #endregion Private methods
    }
}
