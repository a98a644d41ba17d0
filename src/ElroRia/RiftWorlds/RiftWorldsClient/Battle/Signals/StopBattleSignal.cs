using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals
{
    /// <summary>
    /// Raised when the battle stops, won, lost or left.
    /// </summary>
    public class StopBattleSignal : Signal
    {
    }
}
