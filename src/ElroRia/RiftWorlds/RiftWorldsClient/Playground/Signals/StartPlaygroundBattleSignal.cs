using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Playground.Signals
{
    /// <summary>
    /// Asks for a playground battle at the current configuration's location.
    /// </summary>
    public class StartPlaygroundBattleSignal : Signal
    {
    }
}
