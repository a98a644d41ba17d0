/*
 * A React event that reports an owner id together with its new HeroAnimationStates value.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events
{
    public class AnimationStateChangedEvent : global::React.ReactEvent
    {

        public int OwnerId;

        public HeroAnimationStates State;
    }
}
