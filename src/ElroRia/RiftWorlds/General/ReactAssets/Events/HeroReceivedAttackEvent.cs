/*
 * A ReactEvent subclass whose only payload is one AttackVO value.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;
using React;

namespace ElroRia.RiftWorlds.General.ReactAssets.Events
{
    public class HeroReceivedAttackEvent : ReactEvent
    {
        public AttackVO AttackVo;
    }
}
