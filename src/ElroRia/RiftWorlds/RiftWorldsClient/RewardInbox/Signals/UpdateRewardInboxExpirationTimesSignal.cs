using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.Signals
{
    /// <summary>
    /// Raised every second while inbox entries expire, for their countdowns.
    /// </summary>
    public class UpdateRewardInboxExpirationTimesSignal : Signal
    {
    }
}
