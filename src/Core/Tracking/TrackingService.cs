using Thrift.Protocol;

namespace Core.Tracking
{
    /// <summary>
    /// A tracker of this build: it counts and logs each event it takes (TrackingStats) and sends
    /// nothing.
    /// </summary>
    public class TrackingService : ITrackingService
    {
        private readonly TrackingStats stats;

        public TrackingService(string trackerName)
        {
            stats = new TrackingStats(trackerName);
        }

        public T GetEvent<T>() where T : TBase, new()
        {
            return new T();
        }

        public void Track<T>(T trackingEvent) where T : TBase
        {
            stats.Add(trackingEvent, trackingEvent.ToString());
        }
    }
}
