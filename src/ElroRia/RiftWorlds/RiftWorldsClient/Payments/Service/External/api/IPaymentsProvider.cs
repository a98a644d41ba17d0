namespace ElroRia.RiftWorlds.RiftWorldsClient.Payments.Service.External.api
{
    /// <summary>
    /// The device's payments: Initialize loads the packages (PaymentPackagesLoadedSignal), PurchaseItem
    /// buys one by product id (PurchasePaymentPackageCompleteSignal).
    /// </summary>
    public interface IPaymentsProvider
    {
        void Initialize();

        string ActiveStoreId();

        void PurchaseItem(string itemId);
    }
}
