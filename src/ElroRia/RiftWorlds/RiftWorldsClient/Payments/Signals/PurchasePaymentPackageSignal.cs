using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Payments.Signals
{
    /// <summary>
    /// Asks the store to buy a real-money package, by product id.
    /// </summary>
    public class PurchasePaymentPackageSignal : Signal<string>
    {
    }
}
