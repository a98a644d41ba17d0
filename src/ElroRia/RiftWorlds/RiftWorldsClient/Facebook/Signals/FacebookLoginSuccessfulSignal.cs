using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Facebook.Signals
{
    /// <summary>
    /// Raised when the Facebook sign-in has succeeded.
    /// </summary>
    public class FacebookLoginSuccessfulSignal : Signal
    {
    }
}
