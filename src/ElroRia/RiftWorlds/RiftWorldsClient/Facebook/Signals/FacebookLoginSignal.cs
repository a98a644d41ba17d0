using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Facebook.Signals
{
    /// <summary>
    /// Asks to sign in to Facebook.
    /// </summary>
    public class FacebookLoginSignal : Signal
    {
    }
}
