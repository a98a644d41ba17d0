using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Signals
{
    /// <summary>
    /// Raised when a chest was opened, with what it gave; with nothing when opening it was refused.
    /// </summary>
    public class ChestCollectedSignal : Signal<RewardVO>
    {
    }
}
