using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals
{
    /// <summary>
    /// Raised when the battle is paused.
    /// </summary>
    public class BattlePausedSignal : Signal
    {
    }
}
