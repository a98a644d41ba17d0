using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Facebook.Signals
{
    /// <summary>
    /// Asks to connect the signed-in Facebook account to the player's account.
    /// </summary>
    public class FacebookConnectSignal : Signal
    {
    }
}
