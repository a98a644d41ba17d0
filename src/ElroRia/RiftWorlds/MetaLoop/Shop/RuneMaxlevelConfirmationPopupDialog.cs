/*
 * Shows a rune's star level in a popup that the OK button closes. The rune comes from the
 * RuneOperationContext given when the popup opens and is looked up again in RuneService by id.
 */
namespace ElroRia.RiftWorlds.MetaLoop.Shop
{
    using DG.Tweening;

    using ElroRia.RiftWorlds.Assets.Scripts.UI;
    using ElroRia.RiftWorlds.Communication;
    using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes;
    using ElroRia.RiftWorlds.MetaLoop.WM;
    using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
    using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Service;
    using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
    using ElroRia.RiftWorlds.UI;

    using UnityEngine;

    /// <summary>
    /// Rune max level confirmation popup
    /// </summary>
    public class RuneMaxlevelConfirmationPopupDialog : PopupWithClose
    {
        #region Fields

        private BaseButton okButton;

        private RuneStarLevelComponent runeStarLevelComponent;

        #endregion Fields

        #region Public methods

        protected override void SetupDialog()
        {
            base.SetupDialog();
            // Both components are found by child path here, before RegisterView and
            // InitializeViewFromCore use them.
            this.okButton = this.GetUIComponent<BaseButton>("UICanvas/Background/OkButton");
            this.runeStarLevelComponent = this.GetUIComponent<RuneStarLevelComponent>("UICanvas/Background/RuneStarLevelComponent");
        }

        protected override void RegisterCore()
        {
        }

        protected override void RegisterView()
        {
            base.RegisterView();
            // OK just closes the popup; no rune action is sent from here.
            this.okButton.AddPressedListener(new GenericAction(this.Close));
        }

        protected override void UnRegisterCore()
        {
        }

        protected override void UnRegisterView()
        {
            // Removes the OK listener before base.UnRegisterView, mirroring RegisterView, which
            // adds it after base.RegisterView.
            this.okButton.RemoveAllPressedListeners();
            base.UnRegisterView();
        }

        protected override void InitializeViewFromCore()
        {
            var runeOpContext = this.GetContext<RuneOperationContext>();

            RuneService runeService = ServiceRegistry.Get<RuneService>();
            RuneVO rune = runeService.GetRuneFromId(runeOpContext.RuneId);
            runeStarLevelComponent.UpdateRuneData(rune);

            this.SetUserInteractionEnabled(true);
        }

        #endregion Public methods
    }
}
