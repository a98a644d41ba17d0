using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Rating.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Rating.Signals.Server;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Rating.Service
{
    /// <summary>
    /// Answers the rating popup's requests from its creation on: SetGameRatedRequestSignal tells the
    /// server the game is rated, then raises GameRatedResponseSignal; UpdateLastRatingPostponeSignal
    /// tells it the rating was put off.
    /// </summary>
    public class RatingService
    {
        public RatingService()
        {
            SignalRegistry.Get<SetGameRatedRequestSignal>().AddListener(SetGameRated);
            SignalRegistry.Get<UpdateLastRatingPostponeSignal>().AddListener(PostponeRating);
        }

        private static void SetGameRated()
        {
            ServiceRegistry.Get<RiftWorldsClientService>().Request("gameRated", null, answer => SignalRegistry.Get<GameRatedResponseSignal>().Dispatch());
        }

        private static void PostponeRating()
        {
            ServiceRegistry.Get<RiftWorldsClientService>().Request("ratingPostponed", null, answer => { });
        }
    }
}
