/*
 * Forwards tutorial-completion and level-up events to the static TuneMobileAppTracking class and
 * keeps no state of its own, so Initialize should run before either tracking call.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Tracking.External;
using ElroRia.RiftWorlds.RiftWorldsClient.Tracking.Signals;

namespace ElroRia.RiftWorlds.Assets.Scripts.Core.Tracking
{
    public class TuneTrackingProvider : ExternalService, ITuneTrackingProvider
    {
        public TuneTrackingProvider() : base()
        {
        }

        /// <summary>
        /// Passes gnip unchanged to InitializeMAT.
        /// </summary>
        public void Initialize(string gnip)
        {
            TuneMobileAppTracking.InitializeMAT(gnip);
        }

        public void TrackTutorialComplete()
        {
            TuneMobileAppTracking.TrackTutorialComplete();
        }

        public void TrackPlayerLevelUp(int level)
        {
            TuneMobileAppTracking.TrackLevelUp(level);
        }
    }
}
