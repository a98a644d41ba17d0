using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Shop.Services
{
    /// <summary>
    /// What the player can buy.
    /// </summary>
    public class ShopService
    {
        /// <summary>
        /// Whether the player holds at least the price in both currencies.
        /// </summary>
        public bool CanCurrentPlayerAffordPurchase(CostVO cost)
        {
            ResourceService resources = ServiceRegistry.Get<ResourceService>();
            return resources.GetResourceByType(ResourceTypes.HardCurrency).Amount >= cost.Currency.HardCurrencyAmount
                && resources.GetResourceByType(ResourceTypes.SoftCurrency).Amount >= cost.Currency.SoftCurrencyAmount;
        }
    }
}
