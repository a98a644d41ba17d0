using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Rating.Signals.Server
{
    /// <summary>
    /// Asks the server to note that the player has rated the game (or sent feedback).
    /// </summary>
    public class SetGameRatedRequestSignal : Signal
    {
    }
}
