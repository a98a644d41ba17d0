using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.Signals
{
    /// <summary>
    /// Raised when the server gave the player inbox rewards, with what they gave.
    /// </summary>
    public class InboxRewardCollectedSignal : Signal<RewardVO>
    {
    }
}
