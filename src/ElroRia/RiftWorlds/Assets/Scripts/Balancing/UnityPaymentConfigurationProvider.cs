/*
 * Returns the payment configuration array from its asset on each call, with no caching or keying
 * in this class.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Payments.Balancing;
using ElroRia.RiftWorlds.RiftWorldsClient.Payments.Balancing.Services.External.api;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    public class UnityPaymentConfigurationProvider : ExternalService, IPaymentConfigurationProvider
    {
        public const string ConfigurationPath = "Configuration/PaymentConfiguration";

        public UnityPaymentConfigurationProvider()
        {

        }

        /// <summary>
        /// Passes on the asset's PaymentData as it is, with no filtering or validation here.
        /// </summary>
        public PaymentConfigurationVO[] LoadPaymentConfigs()
        {
            var paymentConfigurationContainer = ResourceManager.Get<PaymentsConfigurationSO>(ConfigurationPath);
            return paymentConfigurationContainer.PaymentData;
        }
    }
}
