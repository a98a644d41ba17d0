using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.Signals.Server
{
    /// <summary>
    /// Asks the server to mark or unmark a hero as a favourite.
    /// </summary>
    public class HeroSetFavoriteRequestSignal : Signal<long, bool>
    {
    }
}
