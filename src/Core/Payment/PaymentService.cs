using System;
using System.Collections.Generic;
using Core.Net;

namespace Core.Payment
{
    /// <summary>
    /// The payment module's service on the device's app store (the AppStore stand-in). The game server
    /// names the packages it sells (the PPL request of the module's network settings), the store prices
    /// them and takes the payment, and the server validates the store's receipt and grants the package
    /// (the VPP request). Requests go through the ISocketService mapped in Modularity.
    /// </summary>
    public class PaymentService : IPaymentService
    {
        /// <summary>
        /// The error code of a purchase the store did not take payment for.
        /// </summary>
        public const int PurchaseNotPaid = 1;

        /// <summary>
        /// The error code of an answer the game server refused.
        /// </summary>
        public const int ServerRefused = 2;

        private readonly CorePaymentModule module;

        public PaymentService(CorePaymentModule module)
        {
            this.module = module;
        }

        public string ActiveStoreId { get; private set; }

        public event Action<IGamePaymentPackage[]> OnProductInfosReceived;

        public event Action<PaymentErrorVO> OnProductInfosFailed;

        public event Action<string> OnPurchaseSuccess;

        public event Action<PaymentErrorVO> OnPurchaseFailed;

        public void Init(Action<bool> onInitialized)
        {
            ActiveStoreId = AppStore.Store.Id;
            onInitialized(true);
        }

        /// <summary>
        /// Lists the server's packages that the store sells, with the store's prices.
        /// </summary>
        public void GetProductInfos()
        {
            NetworkSettings settings = module.NetworkSettings;
            Socket.Send(settings.PPL.ToString(), null, answer =>
            {
                if (answer.IsError)
                {
                    OnProductInfosFailed?.Invoke(new PaymentErrorVO(ServerRefused, answer.Error));
                    return;
                }

                IPaymentPackageListParser parser = (IPaymentPackageListParser)Activator.CreateInstance(settings.PPLParserType);
                List<GamePaymentPackage> packages = parser.Parse(answer.Data);
                Dictionary<string, string> prices = AppStore.Store.GetPrices(packages.ConvertAll(package => package.ShopData.ProductId));
                List<IGamePaymentPackage> listed = new List<IGamePaymentPackage>();
                foreach (GamePaymentPackage package in packages)
                {
                    string price;
                    if (prices.TryGetValue(package.ShopData.ProductId, out price))
                    {
                        package.ShopData.PriceAsString = price;
                        listed.Add(package);
                    }
                }
                OnProductInfosReceived?.Invoke(listed.ToArray());
            });
        }

        /// <summary>
        /// Pays for a package at the store and has the server validate the receipt; a purchase the store
        /// did not take payment for ends there.
        /// </summary>
        public void BuyPackage(GamePaymentPackage package)
        {
            AppStore.Store.Purchase(package.ShopData.ProductId, result =>
            {
                if (!result.Paid)
                {
                    OnPurchaseFailed?.Invoke(new PaymentErrorVO(PurchaseNotPaid, result.Error));
                    return;
                }

                Dictionary<string, object> request = new Dictionary<string, object>
                {
                    { "productIdentifier", package.ProductIdentifier },
                    { "receipt", result.Receipt }
                };
                Socket.Send(module.NetworkSettings.VPP.ToString(), request, answer =>
                {
                    if (answer.IsError)
                    {
                        OnPurchaseFailed?.Invoke(new PaymentErrorVO(ServerRefused, answer.Error));
                        return;
                    }
                    OnPurchaseSuccess?.Invoke(package.ProductIdentifier);
                });
            });
        }

        private static ISocketService Socket
        {
            get { return Modularity.GetService<ISocketService>(); }
        }
    }
}
