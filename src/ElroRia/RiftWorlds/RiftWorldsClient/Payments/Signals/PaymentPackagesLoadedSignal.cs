using System.Collections.Generic;
using Core.Payment;
using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Payments.Signals
{
    /// <summary>
    /// Raised with the real-money packages the store offers; null when they could not be loaded.
    /// </summary>
    public class PaymentPackagesLoadedSignal : Signal<List<GamePaymentPackage>>
    {
    }
}
