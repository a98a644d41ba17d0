using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox.Signals
{
    /// <summary>
    /// Asks the server for the player's reward inbox.
    /// </summary>
    public class GetRewardInboxDataSignal : Signal
    {
    }
}
