using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals
{
    /// <summary>
    /// Raised when a battle's fight starts.
    /// </summary>
    public class BattleStartSuccessSignal : Signal
    {
    }
}
