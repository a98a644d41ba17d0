using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Shop.Signals
{
    /// <summary>
    /// Raised when the server has sold a shop package, with the package id and its reward.
    /// </summary>
    public class ShopPackagePurchasedSignal : Signal<int, RewardConfigurationVO>
    {
    }
}
