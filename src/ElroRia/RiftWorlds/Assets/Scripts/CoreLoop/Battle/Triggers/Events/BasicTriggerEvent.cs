/*
 * Trigger event carrying a separate source and target, each as an ITriggerTarget and a Transform.
 * BasicTrigger fills all four, and EventSource reports Basic so listeners know to cast to this
 * type.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Events
{
    public class BasicTriggerEvent : TriggerEvent
    {
        public BasicTriggerEvent(string triggerTag, TriggerTypes triggerType)
            : base(triggerTag, triggerType)
        {
        }

        public override TriggerSourceTypes EventSource
        {
            get { return TriggerSourceTypes.Basic; }
        }
        
        public Transform TargetTransform;
        public ITriggerTarget Target;
        
        public Transform SourceTransform;
        public ITriggerTarget Source;
    }
}
