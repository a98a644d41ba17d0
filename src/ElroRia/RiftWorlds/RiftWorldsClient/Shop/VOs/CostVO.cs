using ElroRia.RiftWorlds.RiftWorldsClient.Resource.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs
{
    /// <summary>
    /// A price, in hard and soft currency.
    /// </summary>
    public class CostVO
    {
        public CurrencyVO Currency;
    }
}
