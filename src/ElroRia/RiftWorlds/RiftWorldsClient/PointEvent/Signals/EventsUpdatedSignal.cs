using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Signals
{
    /// <summary>
    /// Raised when the server has sent the running events of a kind.
    /// </summary>
    public class EventsUpdatedSignal : Signal<GameEventTypes>
    {
    }
}
