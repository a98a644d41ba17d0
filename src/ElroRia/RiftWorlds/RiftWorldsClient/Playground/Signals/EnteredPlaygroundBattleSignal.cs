using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Playground.Signals
{
    /// <summary>
    /// Raised when the playground's drop screen opens on the battlefield: the heroes the setup keeps are
    /// placed again.
    /// </summary>
    public class EnteredPlaygroundBattleSignal : Signal
    {
    }
}
