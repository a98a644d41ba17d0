using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Waves.Signals
{
    /// <summary>
    /// Raised when an attack on a hero was made, before its damage is applied.
    /// </summary>
    public class HeroReceivedAttackSignal : Signal<AttackVO>
    {
    }
}
