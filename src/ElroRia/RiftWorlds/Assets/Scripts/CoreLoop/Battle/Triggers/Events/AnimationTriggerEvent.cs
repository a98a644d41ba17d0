/*
 * Trigger event from an animation, carrying the animated object's transform and the ITriggerTarget
 * found on its parent. EventSource reports Animation for listeners that cast on it.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Events
{
    public class AnimationTriggerEvent : TriggerEvent
    {
        public AnimationTriggerEvent(string triggerTag, TriggerTypes triggerType)
            : base(triggerTag, triggerType)
        {
        }

        public override TriggerSourceTypes EventSource
        {
            get { return TriggerSourceTypes.Animation; }
        }

        public Transform AnimationTransform;

        public ITriggerTarget Target;
    }
}
