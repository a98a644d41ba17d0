using System;

namespace Core.Payment
{
    /// <summary>
    /// The payment module's service: the app store the device's purchases go through. Init first, then
    /// GetProductInfos lists the packages the game server sells at the store's prices, and BuyPackage buys
    /// one; the events tell how each ended.
    /// </summary>
    public interface IPaymentService
    {
        /// <summary>
        /// The id of the store in use; null until the module has been initialised with one.
        /// </summary>
        string ActiveStoreId { get; }

        event Action<IGamePaymentPackage[]> OnProductInfosReceived;

        event Action<PaymentErrorVO> OnProductInfosFailed;

        /// <summary>
        /// Raised with the product id once the game server has validated the purchase and granted it.
        /// </summary>
        event Action<string> OnPurchaseSuccess;

        event Action<PaymentErrorVO> OnPurchaseFailed;

        void Init(Action<bool> onInitialized);

        void GetProductInfos();

        void BuyPackage(GamePaymentPackage package);
    }
}
