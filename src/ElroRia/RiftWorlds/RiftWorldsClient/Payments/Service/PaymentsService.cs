using System.Collections.Generic;
using Core.Payment;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Payments.Service
{
    /// <summary>
    /// The real-money packages the store has offered.
    /// </summary>
    public class PaymentsService
    {
        private readonly List<GamePaymentPackage> payments = new List<GamePaymentPackage>();

        public IList<GamePaymentPackage> GetPaymentsList()
        {
            return payments;
        }
    }
}
