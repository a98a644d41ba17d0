using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Signals
{
    /// <summary>
    /// Raised when the server has sold an in-game store item, with its slot and the reward granted.
    /// </summary>
    public class BuyInGameStoreItemCompleteSignal : Signal<int, RewardVO>
    {
    }
}
