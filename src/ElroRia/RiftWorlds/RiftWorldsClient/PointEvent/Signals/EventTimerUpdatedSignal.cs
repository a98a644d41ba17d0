using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Signals
{
    /// <summary>
    /// Raised every second for each event the client holds, with its kind, id and seconds left.
    /// </summary>
    public class EventTimerUpdatedSignal : Signal<GameEventTypes, int, float>
    {
    }
}
