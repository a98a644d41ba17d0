using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Rating.Signals.Server
{
    /// <summary>
    /// Raised when the server has noted that the player rated the game.
    /// </summary>
    public class GameRatedResponseSignal : Signal
    {
    }
}
