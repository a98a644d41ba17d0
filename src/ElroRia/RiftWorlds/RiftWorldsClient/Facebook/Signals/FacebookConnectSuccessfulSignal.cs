using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Facebook.Signals
{
    /// <summary>
    /// Raised when the Facebook account is connected to the player's account.
    /// </summary>
    public class FacebookConnectSuccessfulSignal : Signal
    {
    }
}
