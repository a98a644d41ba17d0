using System.Collections.Generic;
using Core.Payment;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Account.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Payments.Service.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Payments.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Payments.Service
{
    /// <summary>
    /// The real-money packages the store has offered. From its creation on, once the player has logged
    /// in, it has the bound IPaymentsProvider load them, and buys those PurchasePaymentPackageSignal asks
    /// for. A paid purchase, which the server has granted, brings the player's currencies anew; an unpaid
    /// one tells the player.
    /// </summary>
    public class PaymentsService
    {
        private readonly List<GamePaymentPackage> payments = new List<GamePaymentPackage>();

        public PaymentsService()
        {
            SignalRegistry.Get<LoginSuccessfulSignal>().AddListener(OnLoggedIn);
            SignalRegistry.Get<PaymentPackagesLoadedSignal>().AddListener(OnPaymentPackagesLoaded);
            SignalRegistry<string>.Get<PurchasePaymentPackageSignal>().AddListener(Purchase);
            SignalRegistry<bool, string>.Get<PurchasePaymentPackageCompleteSignal>().AddListener(OnPurchaseComplete);
        }

        public IList<GamePaymentPackage> GetPaymentsList()
        {
            return payments;
        }

        private void OnLoggedIn()
        {
            ExternalDependenciesRegistry.Get<IPaymentsProvider>().Initialize();
        }

        private void OnPaymentPackagesLoaded(List<GamePaymentPackage> packages)
        {
            payments.Clear();
            if (packages != null)
            {
                payments.AddRange(packages);
            }
        }

        private void Purchase(string productId)
        {
            ExternalDependenciesRegistry.Get<IPaymentsProvider>().PurchaseItem(productId);
        }

        private void OnPurchaseComplete(bool success, string productId)
        {
            if (!success)
            {
                SignalRegistry<PopupDataVO>.Get<ShowPopupSignal>().Dispatch(new PopupDataVO { Title = "payment_popup_failed_title", Text = "payment_popup_failed_message" });
                return;
            }
            RiftWorldsClientService client = ServiceRegistry.Get<RiftWorldsClientService>();
            client.Request("currencies", null, answer => client.ReadCurrencies(answer));
        }
    }
}
