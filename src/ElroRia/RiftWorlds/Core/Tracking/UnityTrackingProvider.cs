/*
 * Sets up two tracking services, LORBEREL and GRAC, as modules and sends each event to one of them
 * based on the event's type. Initialize installs both modules and waits for the ready callback,
 * which fetches the services, marks the provider initialized and dispatches
 * TrackingInitializedSignal. GetEvent and Track should wait for that signal, since the service
 * fields are unset before it.
 */
using Core;
using Core.Tracking;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Tracking.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Tracking.External;
using ElroRia.RiftWorlds.RiftWorldsClient.Tracking.Signals;
using Thrift.Protocol;
using TrackingThrift.Helpers.Interfaces.Fields;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;

namespace ElroRia.RiftWorlds.Core.Tracking
{
    /// <summary>
    /// Routes each event type to one of two trackers: types implementing ITrackingEventGRACEndpoint
    /// go to GRAC, every other type to LORBEREL.
    /// </summary>
    public class UnityTrackingProvider : ExternalService, ITrackingProvider
    {
        /// <summary>
        /// Both service fields stay null until OnModuleReady runs.
        /// </summary>
        private ITrackingService trackingServiceLORBEREL;
        private ITrackingService trackingServiceGRAC;

        public UnityTrackingProvider() : base()
        {
        }

        /// <summary>
        /// Declared with new, so code reading IsInitialized through an ExternalService reference
        /// sees the base member, not this one.
        /// </summary>
        public new bool IsInitialized
        {
            get;
            private set;
        }

        public void Initialize()
        {
            Modularity.InstallModule<CoreTrackingModule>(TrackerTypes.LORBEREL);
            Modularity.InstallModule<CoreTrackingModule>(TrackerTypes.GRAC);
            Modularity.AddOnReadyCallback(OnModuleReady);
        }

        private void OnModuleReady()
        {
            trackingServiceLORBEREL = Modularity.GetService<ITrackingService>(TrackerTypes.LORBEREL);
            trackingServiceGRAC = Modularity.GetService<ITrackingService>(TrackerTypes.GRAC);
            LogTrackingEndpoint(TrackerTypes.GRAC);

            IsInitialized = true;
            SignalRegistry.Get<TrackingInitializedSignal>().Dispatch();
        }

        private void LogTrackingEndpoint(TrackerTypes trackerType)
        {
            // The settings are looked up by the GRAC service name, and their endpoint URI is
            // logged.
            Log.Info(LogCategory.TRACKING, 5, trackerType.ToString() + " Endpoint: " + GlobalTrackingSettings.Instance.GetSettings(TrackingModuleSettings.GetSettingsNameByService(TrackerTypes.GRAC.ToString())).EndpointURI);
        }

        public T GetEvent<T>() where T : TBase, new()
        {
            ITrackingService trackingServiceBasedOnEvent = ServiceForEvent<T>();
            return trackingServiceBasedOnEvent.GetEvent<T>();
        }

        public void Track<T>(T trackingEvent) where T : TBase
        {
            ITrackingService trackingServiceBasedOnEvent = ServiceForEvent<T>();
            trackingServiceBasedOnEvent.Track<T>(trackingEvent);
        }

        private ITrackingService ServiceForEvent<T>() where T : TBase
        {
            // The choice uses the compile-time T, not the runtime type. Track<TBase>(e) with a
            // GRAC event sends it to LORBEREL, while Track(e) on a variable of the concrete event
            // type sends it to GRAC.
            if (typeof(ITrackingEventGRACEndpoint).IsAssignableFrom(typeof(T)))
                return trackingServiceGRAC;
            return trackingServiceLORBEREL;
        }
    }
}
