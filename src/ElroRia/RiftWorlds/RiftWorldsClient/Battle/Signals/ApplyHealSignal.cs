using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals
{
    /// <summary>
    /// Asks for a heal to be applied to its target.
    /// </summary>
    public class ApplyHealSignal : Signal<HealVO>
    {
    }
}
