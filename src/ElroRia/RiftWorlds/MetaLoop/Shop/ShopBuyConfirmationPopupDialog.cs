/*
 * Shows a confirmation popup for buying one shop package. SetupDialog looks up the child
 * components by hierarchy path, and RegisterView wires the two buttons. InitializeViewFromCore
 * reads the package from the ShopPackageTransitionContext and fills the icon, name, cost and
 * texts. Pressing OK dispatches BuyShopPackageSignal with the package id and closes the popup. The
 * package field is only set in InitializeViewFromCore and is read in OnPressedOk, so
 * initialization has to happen before the OK button can act.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Helper;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Shop;
using ElroRia.RiftWorlds.Assets.Scripts.UI;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Signals;
using UnityEngine.UI;
using Manage = ElroRia.RiftWorlds.Communication.Manage;

namespace ElroRia.RiftWorlds.MetaLoop.Shop
{
    public class ShopBuyConfirmationPopupDialog : PopupWithClose
    {
        protected UI.BaseLabel TitleLabel;
        protected Image Image;
        protected UI.BaseLabel ContentLabelTop;
        protected UI.BaseLabel ContentLabelBottom;
        protected UI.BaseButton CancelButton;
        protected UI.BaseButton OkButton;
        protected UI.BaseLabel CancelButtonLabel;
        protected UI.BaseLabel OkButtonLabel;
        private ShopPackageConfigurationVO package;

        protected override void SetupDialog()
        {
            base.SetupDialog();

            TitleLabel = GetUIComponent<UI.BaseLabel>("UICanvas/Background/TitleLabel");
            Image = GetUIComponent<Image>("UICanvas/Background/Image");
            ContentLabelTop = GetUIComponent<UI.BaseLabel>("UICanvas/Background/ContentLabel1");
            ContentLabelBottom = GetUIComponent<UI.BaseLabel>("UICanvas/Background/ContentLabel2");
            CancelButton = GetUIComponent<UI.BaseButton>("UICanvas/Background/CancelButton");
            OkButton = GetUIComponent<UI.BaseButton>("UICanvas/Background/OkButton");
            CancelButtonLabel = GetUIComponent<UI.BaseLabel>("UICanvas/Background/CancelButton/Text");
            OkButtonLabel = GetUIComponent<UI.BaseLabel>("UICanvas/Background/OkButton/Text");
        }

        protected override void RegisterView()
        {
            base.RegisterView();
            // Cancel reuses the inherited close handler, so declining behaves like the close
            // button and dispatches nothing.
            CancelButton.AddPressedListener(OnPressedClose);
            OkButton.AddPressedListener(OnPressedOk);
        }

        protected override void UnRegisterView()
        {
            // All listeners are removed before base teardown, which matches the single listener
            // added per button in RegisterView.
            CancelButton.RemoveAllPressedListeners();
            OkButton.RemoveAllPressedListeners();
            base.UnRegisterView();
        }

        protected override void InitializeViewFromCore()
        {
            SetUserInteractionEnabled(true);

            package = GetContext<ShopPackageTransitionContext>().Package;

            var spriteProvider = AssetsDatabase.ShopPackagesIconProvider;
            var sprite = spriteProvider.GetAsset(package.Id);

            Image.sprite = sprite;

            TitleLabel.SetLabel(package.Name);

            // The cost is built from both package prices; the hard cost is passed first and the
            // soft cost second, so the argument order must stay in step with the CurrencyVO
            // constructor.
            var cost = new RiftWorldsClient.Shop.VOs.CostVO
            {
                Currency = new RiftWorldsClient.Resource.VOs.CurrencyVO(package.HardCurrencyCost, package.SoftCurrencyCost)
            };

            UpdateButtonLabel(cost);
            UpdateLabels();
        }

        protected virtual void UpdateButtonLabel(RiftWorldsClient.Shop.VOs.CostVO cost)
        {
            // The formatted cost string goes into the top content label, and the bottom label
            // holds the question text set in UpdateLabels.
            var text = GameDataStringsHelper.GetCostString(cost);
            ContentLabelTop.SetLabel(text);
        }

        protected virtual void UpdateLabels()
        {
            // These methods are virtual so subclasses can swap the texts; each value is handed to
            // SetLabel unchanged.
            ContentLabelBottom.SetLabel("shop_popup_doyouwanttobuy");
            CancelButtonLabel.SetLabel("button_no");
            OkButtonLabel.SetLabel("button_yes");
        }

        protected virtual void OnPressedOk()
        {
            Log.Info(LogCategory.Shop, 3, "Buy package clicked!");
            // Only the package id is sent; listeners of BuyShopPackageSignal perform the purchase,
            // and the popup closes at once without waiting for the outcome.
            Manage.SignalRegistry<int>.Get<BuyShopPackageSignal>().Dispatch(package.Id);
            Close();
        }
    }
}
