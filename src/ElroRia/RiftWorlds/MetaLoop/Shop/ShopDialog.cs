/*
 * Drives the main shop window, which holds shop-package tabs, a real-money payment list, an
 * in-game store list and a prime-time bonus panel. SetupDialog finds the list controllers and sets
 * up their tooltips. RegisterView and RegisterCore attach the tab, prime-status and new-item
 * listeners, and the UnRegister methods detach each of them. InitializeViewFromCore loads packages
 * from ShopConfigurationService, payments from PaymentsService, and requests in-game store data.
 * Clicking a shop package opens ShopBuyConfirmationPopupDialog, while clicking a payment package
 * dispatches a purchase signal. The selected tab comes from a CurrencyTypeContext whenever the
 * context changes.
 */
using System;
using System.Collections.Generic;
using Core.Payment;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Shop;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents;
using ElroRia.RiftWorlds.MetaLoop.GlobalPrime;
using ElroRia.RiftWorlds.MetaLoop.Shop.InGameStore;
using ElroRia.RiftWorlds.MetaLoop.WM;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Payments.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Payments.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Signals.Flow;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Balancing.Services.Config;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Tracking;
using EnhancedUI.EnhancedScroller;
using ElroRia.RiftWorlds.RiftWorldsClient.Payments.Signals;
using UnityEngine;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Signals;
using UI = ElroRia.RiftWorlds.UI;
using Manage = ElroRia.RiftWorlds.Communication.Manage;

namespace ElroRia.RiftWorlds.MetaLoop.Shop
{
    public class ShopDialog : BaseDialog
    {
        /// <summary>
        /// These are filled in hierarchy order, and InitializeViewFromCore assigns package types by
        /// position in this array.
        /// </summary>
        ShopItemListController[] shopTabsControllers;
        PaymentItemListController paymentListController;
        InGameStoreItemListController inGameStoreListController;

        ShopTabControl tabControl;

        GameObject primeTimePanel;
        UI.BaseLabel bonusPercentageLabel;
        BasePrimeTimerLabel timerLabel;

        /// <summary>
        /// UpdatePrimeTimePanel dereferences this field, so RegisterCore must have run before the
        /// panel is updated.
        /// </summary>
        PrimeTimeService primeTimeService;

        protected override void ConfigureSharedComponents()
        {
            base.ConfigureSharedComponents();

            AddSharedComponent(DialogComponentTypes.CurrencyBar, true);
            AddSharedComponent(DialogComponentTypes.CloseButton, true);
            // The currency bar must be added as a shared component before it can be fetched and
            // configured here.
            GetSharedComponent<CurrencyBarController>(DialogComponentTypes.CurrencyBar).Configure(CurrencyBars.Shop);
        }

        protected override void SetupDialog()
        {
            base.SetupDialog();

            paymentListController = GetComponentInChildren<PaymentItemListController>();
            inGameStoreListController = GetComponentInChildren<InGameStoreItemListController>();

            // This collects every ShopItemListController under the dialog; the child order decides
            // which one shows special offers, soft currency or hard currency.
            shopTabsControllers = GetComponentsInChildren<ShopItemListController>();

            inGameStoreListController.SetUpTooltips();
            foreach (var itemListController in shopTabsControllers)
            {
                itemListController.SetUpTooltips();
            }

            tabControl = GetUIComponent<ShopTabControl>("UICanvas/ShopItems");
            // The tab control is initialized here, before any listener is added or any tab is
            // selected.
            tabControl.Initialize();

            primeTimePanel = GetGameObject("UICanvas/PrimeTimePanel");
            bonusPercentageLabel = GetUIComponent<UI.BaseLabel>("UICanvas/PrimeTimePanel/BonusLabel");
            timerLabel = GetUIComponent<BasePrimeTimerLabel>("UICanvas/PrimeTimePanel/TimerLabel");
        }

        private void OnTabSelected(int tab)
        {
            // The tab id is cast to ResourceTypes only to name it for tracking, so tab ids double
            // as ResourceTypes values; for example, a tab id equal to (int)HardCurrency is tracked
            // as "HardCurrency".
            TrackingEventHelper.TrackShopClick(((RiftWorldsClient.Resource.Enums.ResourceTypes)tab).ToString());
            // The new-items tag is refreshed on every tab change.
            UpdateNotificationTag();
        }

        protected override void RegisterView()
        {
            base.RegisterView();
            inGameStoreListController.RegisterView();
            tabControl.AddTabSelectedListener(OnTabSelected);
            foreach (var itemListController in shopTabsControllers)
            {
                itemListController.RegisterView();
            }
        }

        protected override void RegisterCore()
        {
            primeTimeService = ServiceRegistry.Get<PrimeTimeService>();
            timerLabel.Register(PrimeTypes.PrimeTime);

            inGameStoreListController.RegisterCore();
            // Activation and deactivation share one handler, and that handler ignores every prime
            // type except PrimeTime.
            Manage.SignalRegistry<PrimeTypes>.Get<PrimeActivatedSignal>().AddListener(OnPrimeStatusUpdated);
            Manage.SignalRegistry<PrimeTypes>.Get<PrimeDeactivatedSignal>().AddListener(OnPrimeStatusUpdated);
            // When the new in-game items toast signal fires, the tag on tab 4 is refreshed.
            Manage.SignalRegistry.Get<PresentNewInGameItemsAvailableToastSignal>().AddListener(UpdateNotificationTag);
        }

        protected override void UnRegisterView()
        {
            base.UnRegisterView();

            inGameStoreListController.UnRegisterView();
            tabControl.RemoveAllTabSelectedListeners();
            foreach (var itemListController in shopTabsControllers)
            {
                itemListController.UnRegisterView();
            }
        }

        protected override void UnRegisterCore()
        {
            // Each registration made in RegisterCore is undone here.
            timerLabel.UnRegister();
            inGameStoreListController.UnRegisterCore();

            Manage.SignalRegistry<PrimeTypes>.Get<PrimeActivatedSignal>().RemoveListener(OnPrimeStatusUpdated);
            Manage.SignalRegistry<PrimeTypes>.Get<PrimeDeactivatedSignal>().RemoveListener(OnPrimeStatusUpdated);
            Manage.SignalRegistry.Get<PresentNewInGameItemsAvailableToastSignal>().RemoveListener(UpdateNotificationTag);
        }

        protected override void InitializeViewFromCore()
        {
            // Array position maps to package type: 0 is SpecialOffers, 1 is SoftCurrency and 2 is
            // HardCurrency. Any further controller maps to None and is skipped, so with four
            // controllers the one at index 3 receives no data here.
            for (var i = 0; i < shopTabsControllers.Length; i++)
            {
                ShopPackageTypes shopPackageType;
                switch (i)
                {
                    case 0:
                        shopPackageType = ShopPackageTypes.SpecialOffers;
                        break;
                    case 1:
                        shopPackageType = ShopPackageTypes.SoftCurrency;
                        break;
                    case 2:
                        shopPackageType = ShopPackageTypes.HardCurrency;
                        break;
                    default:
                        shopPackageType = ShopPackageTypes.ShopPackageTypeNone;
                        break;
                }

                if (shopPackageType == ShopPackageTypes.ShopPackageTypeNone)
                {
                    continue;
                }

                var packages = ServiceRegistry.Get<ShopConfigurationService>().GetPackagesOfType(shopPackageType);

                var controller = shopTabsControllers[i];
                // The callback is set before UpdateData because ShopItemListController only binds
                // button listeners when the callback is non-null at the moment a cell is created.
                controller.ButtonClickCallBack = OnBuyShopPackageClicked;
                controller.UpdateData(packages);
            }

            // The lists and the prime panel are filled first, and user interaction is enabled only
            // at the end.
            UpdateInGameStore();
            UpdatePackagesTab();
            UpdatePrimeTimePanel();
            UpdateNotificationTag();
            SetUserInteractionEnabled(true);
        }

        private void UpdateTabFromContext()
        {
            var context = GetContext<CurrencyTypeContext>();

            // Tab 4 is the default when no currency context is given, and it is also the tab that
            // carries the new-items notification tag.
            int tabId = 4;
            if (context != null)
            {
                RiftWorldsClient.Resource.Enums.ResourceTypes type = context.Type;
                // PremiumCurrency has no tab of its own, so it opens the HardCurrency tab.
                if (type == RiftWorldsClient.Resource.Enums.ResourceTypes.PremiumCurrency)
                {
                    type = RiftWorldsClient.Resource.Enums.ResourceTypes.HardCurrency;
                }
                tabId = (int)type;
            }

            // A programmatic selection plays no click sound; OnTabSelected is then called directly
            // with the resulting id, so tracking and the tag update run for this selection too.
            tabControl.SelectTab(tabId, playClickSound: false);
            OnTabSelected(tabControl.SelectedId);
        }

        private void UpdatePackagesTab()
        {
            var paymentService = ServiceRegistry.Get<PaymentsConfigurationService>();
            var payments = ServiceRegistry.Get<PaymentsService>().GetPaymentsList();
            paymentListController.ButtonClickCallBack = OnBuyPaymentPackageClicked;

            var paymentsList = new List<GamePaymentPackage>();

            for (int i = 0; i < payments.Count; i++)
            {
                // Only payments whose config entry has a non-empty StoreId are listed. The config
                // returned by GetConfigByTag is dereferenced without a null check.
                if (!string.IsNullOrEmpty(paymentService.GetConfigByTag(payments[i].ProductIdentifier).StoreId))
                {
                    paymentsList.Add(payments[i]);
                }
            }

            paymentListController.UpdateData(paymentsList);
        }

        private void UpdateInGameStore()
        {
            // This only starts a data request; the controller fills its own list.
            inGameStoreListController.RequestData();
        }

        private void UpdatePrimeTimePanel()
        {
            // The panel is hidden whenever prime time is invalid, and the bonus label is only
            // filled while it is valid.
            primeTimePanel.SetActive(primeTimeService.IsValid());

            if (primeTimeService.IsValid())
            {
                var primeTimeModel = Manage.ModelRegistry.Get<PrimeTimeModel>();
                var primeTimeInfoVo = primeTimeModel.PrimeTimeInfo;
                int bonusPercentage = primeTimeInfoVo.Bonus;
                // The bonus value is passed as a string argument alongside the label text.
                bonusPercentageLabel.SetLabel("prime_label_primetime_percentage", bonusPercentage.ToString());
            }
        }

        protected override void OnContextChanged()
        {
            UpdateTabFromContext();
        }

        private void OnPrimeStatusUpdated(PrimeTypes primeType)
        {
            if (primeType == PrimeTypes.PrimeTime)
            {
                // A PrimeTime change rebuilds the payment list and the bonus panel.
                UpdatePackagesTab();
                UpdatePrimeTimePanel();
            }
        }

        private void OnBuyShopPackageClicked(ShopPackageConfigurationVO package)
        {
            Log.Info(LogCategory.Shop, 3, "In game purchase starting: " + package.Name);
            // No purchase happens here. The package is wrapped in a ShopPackageTransitionContext
            // and the confirmation popup is opened, which reads the package back from that
            // context.
            Manage.SignalRegistry<GeneralUtilities.Helpers.PopupNames, RiftWorldsClient.UICommunication.WindowManager.TransitionContext>.Get<RiftWorldsClient.WindowManager.Signals.OpenPopupSignal>
                ().Dispatch(GeneralUtilities.Helpers.PopupNames.ShopBuyConfirmationPopupDialog,
                    new ShopPackageTransitionContext(package));
        }

        private void OnBuyPaymentPackageClicked(GamePaymentPackage package)
        {
            Log.Info(LogCategory.Payments, 3, "Payment flow starting: " + package.ProductIdentifier);
            // Checkout is tracked before the purchase signal is dispatched with the product
            // identifier.
            TrackingEventHelper.TrackPaymentCheckOut();
            Manage.SignalRegistry<string>.Get<PurchasePaymentPackageSignal>().Dispatch(package.ProductIdentifier);
        }

        private void UpdateNotificationTag()
        {
            // Tab 4 shows the tag exactly while InGameStoreService reports new items.
            tabControl.SetNotificationTagActive(4,
                ServiceRegistry.Get<InGameStoreService>().NewItemsAvailable);
        }
    }
}
