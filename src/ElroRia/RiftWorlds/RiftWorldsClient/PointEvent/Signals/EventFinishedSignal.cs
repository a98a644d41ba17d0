using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Signals
{
    /// <summary>
    /// Raised once when an event the client holds reaches its end, with its kind and id.
    /// </summary>
    public class EventFinishedSignal : Signal<GameEventTypes, int>
    {
    }
}
