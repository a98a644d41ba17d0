using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Signals.Flow
{
    /// <summary>
    /// Asks that the player's name be set before it shows on a leaderboard. Every player of this build
    /// has a name from the server, so nothing needs to answer it.
    /// </summary>
    public class CheckUserNameSetSignal : Signal
    {
    }
}
