using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Shop.Signals
{
    /// <summary>
    /// Asks the server to sell the player a shop package for in-game currency, by package id.
    /// </summary>
    public class BuyShopPackageSignal : Signal<int>
    {
    }
}
