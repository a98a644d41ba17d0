/*
 * Confirmation popup shown after a shop package purchase. After its components are looked up by
 * hierarchy path, the view is filled from the ShopPackageTransitionContext the dialog was opened
 * with: the package icon by id, a congratulations title and a purchase message naming the
 * localized package. Cancel closes it through the inherited close handler; OK would close it and
 * open the reward popup, but that button is hidden here.
 */
using ElroRia.RiftWorlds.Assets.Scripts.UI;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Shop;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using Core.Localization;
using GenericAction = ElroRia.RiftWorlds.RiftWorldsClient.Helpers.GenericAction;

namespace ElroRia.RiftWorlds.MetaLoop.Shop
{
    public class ShopRedeemConfirmationPopupDialog : PopupWithClose
    {
        private BaseLabel TitleLabel;
        private Image Image;
        private BaseLabel ContentLabel;
        private BaseButton CancelButton;
        private BaseButton OkButton;

        protected override void SetupDialog()
        {
            base.SetupDialog();
            // Lookups by path from the dialog root, so these strings must match the object
            // hierarchy.
            TitleLabel = GetUIComponent<BaseLabel>(@"UICanvas/Background/TitleLabel");
            Image = GetUIComponent<Image>(@"UICanvas/Background/Image");
            ContentLabel = GetUIComponent<BaseLabel>(@"UICanvas/Background/ContentLabel");
            CancelButton = GetUIComponent<BaseButton>(@"UICanvas/Background/CancelButton");
            OkButton = GetUIComponent<BaseButton>(@"UICanvas/Background/OkButton");
        }

        protected override void RegisterCore()
        {
        }

        protected override void RegisterView()
        {
            base.RegisterView();
            CancelButton.AddPressedListener(OnPressedClose);
            OkButton.AddPressedListener(OnPressedOk);
        }

        protected override void UnRegisterCore()
        {
        }

        protected override void UnRegisterView()
        {
            // Listeners are dropped before the base teardown, mirroring RegisterView, which adds
            // them after the base setup.
            CancelButton.RemoveAllPressedListeners();
            OkButton.RemoveAllPressedListeners();
            base.UnRegisterView();
        }

        protected override void InitializeViewFromCore()
        {
            SetUserInteractionEnabled(true);
            var package = GetContext<ShopPackageTransitionContext>().Package;
            var packageIcon = AssetsDatabase.ShopPackagesIconProvider.GetAsset(package.Id);
            Image.sprite = packageIcon;
            TitleLabel.SetLabel("shop_popup_congratulations");
            // The package name is itself a localization key, translated first and passed as the
            // argument of the message text.
            ContentLabel.SetLabel("shop_popup_youbought", new object[] {Localize.Text(package.Name)});
            OkButton.gameObject.SetActive(false);
        }

        private void OnPressedOk() 
        {
            Close();
            // Opened with a null context after this dialog has closed.
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.RewardPopupDialog, null);
        }
    }
}
