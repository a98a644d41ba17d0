/*
 * Connects the game to the payment service: it loads purchasable packages from the store, keeps
 * them by product id, starts purchases and reports results through signals. Loading needs both
 * Initialize to have run and the service's Init callback to have fired. CheckLoadState is called
 * after each and requests product infos only once both hold, whichever comes last. Product results
 * and purchase outcomes arrive as service events and are dispatched as PaymentPackagesLoadedSignal
 * and PurchasePaymentPackageCompleteSignal.
 */
using System.Collections.Generic;
using Core;
using Core.Payment;
using UnityEngine;
using Client = ElroRia.RiftWorlds.RiftWorldsClient.Payments.Model;
using Client2 = ElroRia.RiftWorlds.RiftWorldsClient.Payments.Service.External.api;
using Client3 = ElroRia.RiftWorlds.RiftWorldsClient.Payments.Signals;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.Tracking;
using Elroria.Core.Tracking;

namespace ElroRia.RiftWorlds.Core.Payments
{
    public class UnityPaymentsProvider : ExternalService,Client2.IPaymentsProvider
    {

        /// <summary>
        /// Filled from the latest product list; PurchaseItem looks items up here.
        /// </summary>
        private Dictionary<string, GamePaymentPackage> packages;

        private IPaymentService service;
        private bool isServiceLoaded;
        private bool isInitialized;

        private bool productInfosReceivedOnce;

        public UnityPaymentsProvider() : base()
        {
        }

        public void Initialize()
        {
            // Subscribing only on the first call keeps handlers from being added twice. A repeat
            // call still logs and rechecks, which asks the store for product infos again once the
            // service is loaded.
            if (!isInitialized)
            {
                packages = new Dictionary<string, GamePaymentPackage>();

                service = Modularity.GetService<IPaymentService>();

                service.OnProductInfosReceived += OnProductInfosReceived;
                service.OnProductInfosFailed += OnProductInfosFailed;
                service.OnPurchaseSuccess += OnPurchaseSuccess;
                service.OnPurchaseFailed += OnPurchaseFailed;

                MapBindings();
            }

            Log.Info(LogCategory.CORE, 5, "UnityPaymentsProvider Initialized");
            // The flag is set after MapBindings. If the service's Init callback fires at once, its
            // own CheckLoadState finds isInitialized false, and the following call makes the
            // request instead.
            isInitialized = true;

            CheckLoadState();
        }

        public string ActiveStoreId()
        {
            // Fetches the service from Modularity rather than reading the cached field.
            return Modularity.GetService<IPaymentService>().ActiveStoreId;
        }

        public void PurchaseItem(string itemId)
        {
            Log.Info(LogCategory.CORE, 5, "Starting payment flow: " + itemId);
            // itemId must be a product identifier from the most recent product list; for any other
            // id the dictionary indexer throws KeyNotFoundException.
            service.BuyPackage(packages[itemId]);
        }

        private void CheckLoadState()
        {
            if (isInitialized && isServiceLoaded)
            {
                service.GetProductInfos();
            }
        }

        private void MapBindings()
        {
            OnLoggedIn();
        }

        private void OnLoggedIn()
        {
            service.Init(OnServiceInitialized);
        }

        private void OnServiceInitialized(bool success)
        {
            Log.Info(LogCategory.CORE, 5, "Payments Service Initialized");

            isServiceLoaded = true;
            CheckLoadState();
        }

        private void OnProductInfosFailed(PaymentErrorVO error)
        {
            Log.Warning(LogCategory.CORE, 1, "Unable to retrieve shop packages. User will not see any payment items. (" + error.ErrorCode + "): " + error.Description);
            // A null list tells listeners that loading failed, as distinct from an empty list sent
            // after a successful response with no products.
            SignalRegistry.Get<Client3.PaymentPackagesLoadedSignal>().Dispatch(null);
        }

        private void OnProductInfosReceived(IGamePaymentPackage[] products)
        {
            Log.Info(LogCategory.CORE, 5, "Retrieved product infos from store");
            productInfosReceivedOnce = true;

            List<GamePaymentPackage> result = new List<GamePaymentPackage>();
            // Each response replaces the whole map, so packages missing from it can no longer be
            // bought.
            packages.Clear();
            if (products != null)
            {
                // Walking backwards puts result in reverse store order: products A, B, C give
                // result C, B, A. For a repeated id, the earliest entry is written last and wins
                // the map.
                for (int i = products.Length - 1; i >= 0; --i)
                {
                    packages[products[i].ProductIdentifier] = products[i] as GamePaymentPackage;
                    result.Add(products[i] as GamePaymentPackage);
                }
            }

            // The store type is resolved from the active store id so the shop-loaded event records
            // which store served the list.
            StoreType storeType = ModelRegistry.Get<Client.PaymentsModel>().GetStoreType(service.ActiveStoreId);
            TrackingEventHelper.TrackShopLoaded(ShopType.PAYMENT, storeType);
            SignalRegistry.Get<Client3.PaymentPackagesLoadedSignal>().Dispatch(result);
        }

        private void OnPurchaseFailed(PaymentErrorVO data)
        {
            Log.Warning(LogCategory.CORE, 2, "Purchase failed: [" + data.ErrorCode + "]" + data.Description);
            // A failure carries an empty package id; a success carries the id the service
            // reported.
            SignalRegistry.Get<Client3.PurchasePaymentPackageCompleteSignal>().Dispatch(false, string.Empty);
        }

        private void OnPurchaseSuccess(string packageId)
        {
            Log.Info(LogCategory.CORE, 2, "Purchase Success: [" + packageId + "]");
            SignalRegistry.Get<Client3.PurchasePaymentPackageCompleteSignal>().Dispatch(true, packageId);
        }
    }
}
