/*
 * A ReactEvent subclass carrying a single IAttacker field for its receivers.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using React;

namespace ElroRia.RiftWorlds.General.ReactAssets.Events
{
    public class HeroExecutedAttackEvent : ReactEvent
    {
        public IAttacker Attacker;
    }
}
