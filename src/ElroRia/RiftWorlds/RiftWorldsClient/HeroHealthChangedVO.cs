using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient
{
    /// <summary>
    /// A change of a hero's health: who dealt it to whom, how, and by how much.
    /// </summary>
    public class HeroHealthChangedVO
    {
        public int AttackerIngameId;
        public int TargetIngameId;
        public AttackTypes AttackType;
        public DamageTypes DamageType;
        public float Amount;
        public bool CriticalHit;
    }
}
