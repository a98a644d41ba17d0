using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Payments.Balancing
{
    /// <summary>
    /// A real-money package of the payment configuration, by its product tag: the product's id in the
    /// store, its icon, its text and the hard currency it gives.
    /// </summary>
    [Serializable]
    public class PaymentConfigurationVO
    {
        public string Tag;
        public string StoreId;
        public int IconId;
        public string LocaTag;
        public int HardCurrency;
    }
}
