using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Payments.Balancing.Services.External.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Payments.Balancing.Services
{
    /// <summary>
    /// The payment configuration, from the bound IPaymentConfigurationProvider.
    /// </summary>
    public class PaymentsConfigurationService
    {
        /// <summary>
        /// The configuration of a product tag; null for a tag the configuration lacks.
        /// </summary>
        public PaymentConfigurationVO GetConfigByTag(string tag)
        {
            foreach (PaymentConfigurationVO config in ExternalDependenciesRegistry.Get<IPaymentConfigurationProvider>().LoadPaymentConfigs())
            {
                if (config.Tag == tag)
                {
                    return config;
                }
            }
            return null;
        }
    }
}
