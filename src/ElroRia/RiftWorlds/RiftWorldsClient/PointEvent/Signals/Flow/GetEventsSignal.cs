using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Signals.Flow
{
    /// <summary>
    /// Asks the server for the running events of a kind.
    /// </summary>
    public class GetEventsSignal : Signal<GameEventTypes>
    {
    }
}
