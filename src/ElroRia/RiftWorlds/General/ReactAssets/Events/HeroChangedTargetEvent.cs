/*
 * A ReactEvent whose only payload is one IAttacker, set by the sender.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using React;

namespace ElroRia.RiftWorlds.General.ReactAssets.Events
{
    public class HeroChangedTargetEvent : ReactEvent
    {
        public IAttacker Attacker;
    }
}
