/*
 * A React event that pairs a skill Stack with the ITarget hero it belongs to.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Stacks;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using React;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events
{
    public class StackUpdatedEvent : ReactEvent
    {
        public Stack Stack;
        public ITarget Hero;
    }
}
