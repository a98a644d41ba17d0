using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs
{
    /// <summary>
    /// An attack of one hero on another: its damage, already reduced by the target's defense, and how
    /// it was dealt. A blocked attack changes no health when it is applied.
    /// </summary>
    public class AttackVO
    {
        public int AttackerId;
        public int TargetId;
        public AttackTypes AttackType;
        public DamageTypes DamageType;
        public float DamageAmount;
        public bool CriticalHit;
        public bool Blocked;
    }
}
