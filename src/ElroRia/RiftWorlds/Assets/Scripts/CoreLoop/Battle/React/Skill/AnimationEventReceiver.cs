/*
 * React node method that succeeds only when the animation event belongs to this hero and has the
 * requested name; any other event keeps the node waiting.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events;
using React;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill
{
    public class AnimationEventReceiver : ReactBehaviour
    {
        public NodeResult OnAnimationEvent(AnimationEvent evt, string eventName)
        {
            return evt.OwnerId == reactData.Hero.InGameId && evt.EventName == eventName ? NodeResult.Success : NodeResult.Waiting;
        }
    }
}
