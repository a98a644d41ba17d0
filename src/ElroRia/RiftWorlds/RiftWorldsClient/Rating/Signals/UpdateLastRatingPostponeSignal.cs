using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Rating.Signals
{
    /// <summary>
    /// Asks the server to note that the player put the rating off now.
    /// </summary>
    public class UpdateLastRatingPostponeSignal : Signal
    {
    }
}
