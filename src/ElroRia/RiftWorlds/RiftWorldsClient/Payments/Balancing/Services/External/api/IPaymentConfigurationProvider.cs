namespace ElroRia.RiftWorlds.RiftWorldsClient.Payments.Balancing.Services.External.api
{
    /// <summary>
    /// Serves the payment configuration.
    /// </summary>
    public interface IPaymentConfigurationProvider
    {
        PaymentConfigurationVO[] LoadPaymentConfigs();
    }
}
