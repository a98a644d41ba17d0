using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Signals
{
    /// <summary>
    /// Raised when the server has taken a rune off its hero, with the rune.
    /// </summary>
    public class RuneUnequipResponseSignal : Signal<RuneVO>
    {
    }
}
