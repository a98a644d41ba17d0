using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Payments.Signals
{
    /// <summary>
    /// Raised when a real-money purchase has ended, paid or not, with the product id.
    /// </summary>
    public class PurchasePaymentPackageCompleteSignal : Signal<bool, string>
    {
    }
}
