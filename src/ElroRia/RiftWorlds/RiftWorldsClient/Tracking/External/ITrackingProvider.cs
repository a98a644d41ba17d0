using Thrift.Protocol;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Tracking.External
{
    /// <summary>
    /// The analytics trackers: an event of a type is made with GetEvent and sent with Track.
    /// </summary>
    public interface ITrackingProvider
    {
        void Initialize();

        T GetEvent<T>() where T : TBase, new();

        void Track<T>(T trackingEvent) where T : TBase;
    }
}
