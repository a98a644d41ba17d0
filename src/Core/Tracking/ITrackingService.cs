using Thrift.Protocol;

namespace Core.Tracking
{
    /// <summary>
    /// One tracker: it makes events and takes them to send.
    /// </summary>
    public interface ITrackingService
    {
        T GetEvent<T>() where T : TBase, new();

        void Track<T>(T trackingEvent) where T : TBase;
    }
}
