using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Signals
{
    /// <summary>
    /// Raised when the server has equipped a rune, with the rune.
    /// </summary>
    public class RuneEquipResponseSignal : Signal<RuneVO>
    {
    }
}
