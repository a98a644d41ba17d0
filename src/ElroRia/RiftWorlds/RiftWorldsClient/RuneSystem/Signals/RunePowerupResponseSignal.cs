using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Signals
{
    /// <summary>
    /// Raised when the server has tried a rune's power-up, with whether it succeeded and the rune.
    /// </summary>
    public class RunePowerupResponseSignal : Signal<bool, RuneVO>
    {
    }
}
