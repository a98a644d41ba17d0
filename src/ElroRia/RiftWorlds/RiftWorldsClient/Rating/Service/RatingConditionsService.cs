using System;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Rating.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Rating.Signals.Server;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Rating.Service
{
    /// <summary>
    /// Whether the game may ask the player to rate it: not once it is rated, and not within a few days of
    /// the player putting the rating off. It starts from the server's rating state (SetRating) and follows
    /// the rating and the postponements made since.
    /// </summary>
    public class RatingConditionsService
    {
        /// <summary>
        /// How long a put-off rating is not asked for again, in seconds.
        /// </summary>
        public const long PostponeSeconds = 3 * 24 * 60 * 60;

        private bool rated;
        private long lastPostponeTime;

        public RatingConditionsService()
        {
            SignalRegistry.Get<GameRatedResponseSignal>().AddListener(() => rated = true);
            SignalRegistry.Get<UpdateLastRatingPostponeSignal>().AddListener(() => lastPostponeTime = Now());
        }

        /// <summary>
        /// The server's rating state: whether the game is rated and when the player last put the rating off
        /// (Unix seconds, 0 for never).
        /// </summary>
        public void SetRating(bool gameRated, long lastPostponed)
        {
            rated = gameRated;
            lastPostponeTime = lastPostponed;
        }

        public bool CanShowRating()
        {
            return !rated && Now() - lastPostponeTime >= PostponeSeconds;
        }

        private static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
    }
}
