using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.Signals
{
    /// <summary>
    /// Raised when the server has sent the player's inbox anew.
    /// </summary>
    public class RewardInboxUpdatedSignal : Signal
    {
    }
}
