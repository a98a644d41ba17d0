using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals
{
    /// <summary>
    /// Raised when the fight of a wave starts: the heroes placed, the player pressed play.
    /// </summary>
    public class BattleStartSuccessSignal : Signal
    {
    }
}
