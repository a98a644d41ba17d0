using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs
{
    /// <summary>
    /// Asks for an attack's damage to be applied to its target.
    /// </summary>
    public class ApplyDamageSignal : Signal<AttackVO>
    {
    }
}
