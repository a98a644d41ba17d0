using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals
{
    /// <summary>
    /// Raised every frame of a battle with the frame's time, to advance the battle's clock.
    /// </summary>
    public class BattleTimeUpdatedSignal : Signal<float>
    {
    }
}
