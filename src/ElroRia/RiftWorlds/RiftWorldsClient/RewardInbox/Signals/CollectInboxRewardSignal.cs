using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.Signals
{
    /// <summary>
    /// Asks the server to give the player an inbox entry's reward, by entry id.
    /// </summary>
    public class CollectInboxRewardSignal : Signal<int>
    {
    }
}
