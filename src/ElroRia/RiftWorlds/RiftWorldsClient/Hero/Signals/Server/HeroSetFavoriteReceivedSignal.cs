using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.Signals.Server
{
    /// <summary>
    /// Raised when the server has saved a hero's favourite mark.
    /// </summary>
    public class HeroSetFavoriteReceivedSignal : Signal
    {
    }
}
