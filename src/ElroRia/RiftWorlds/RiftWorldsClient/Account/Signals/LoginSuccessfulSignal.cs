using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Account.Signals
{
    /// <summary>
    /// Raised when the server has signed the device in; AccountModel holds the account.
    /// </summary>
    public class LoginSuccessfulSignal : Signal
    {
    }
}
