using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Shop.Signals
{
    /// <summary>
    /// Asks to tell the player that a currency is short, and where.
    /// </summary>
    public class ShowNotEnoughCurrencySignal : Signal<ResourceTypes, ShopSources>
    {
    }
}
