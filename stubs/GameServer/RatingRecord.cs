// Stand-in for the game server: whether a player rated the game as the server keeps it.
namespace RiftWorldsServer
{
    /// <summary>
    /// Whether the player rated the game, and when they last put the rating off (Unix seconds, 0 for
    /// never).
    /// </summary>
    public class RatingRecord
    {
        public bool Rated { get; set; }

        public long LastPostponeTime { get; set; }
    }
}
