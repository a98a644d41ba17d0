using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals
{
    /// <summary>
    /// Raised when the paused battle goes on.
    /// </summary>
    public class BattleUnpausedSignal : Signal
    {
    }
}
