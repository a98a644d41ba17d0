/*
 * Fires tag-based trigger events whose payload names a source and a target, each as an
 * ITriggerTarget and a Transform. Each Trigger method first stores those four values in fields and
 * then calls the matching Fire method. CreateEvent copies the fields into a BasicTriggerEvent, so
 * they must be set before firing. The one-argument overloads use this object as both source and
 * target, while the five-argument overloads take them from the caller.
 */
using UnityEngine;

using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Events;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers
{
    public class BasicTrigger : TriggerDispatcher
    {
        /// <summary>
        /// These staged values are read by CreateEvent and keep the last call's values until the
        /// next Trigger call overwrites them.
        /// </summary>
        private Transform nextSourceTransform;
        private ITriggerTarget nextSource;
        
        private Transform nextTargetTransform;
        private ITriggerTarget nextTarget;

        public void TriggerSimple(string triggerTag)
        {
            // GetComponent yields null when no component implements ITriggerTarget, and that null
            // then reaches the event's Source and Target.
            nextSource = GetComponent<ITriggerTarget>();
            nextTarget = nextSource;

            nextSourceTransform = transform;
            nextTargetTransform = transform;

            FireSimple(triggerTag);
        }

        public void TriggerStart(string triggerTag)
        {
            nextSource = GetComponent<ITriggerTarget>();
            nextTarget = nextSource;

            nextSourceTransform = transform;
            nextTargetTransform = transform;

            FireStart(triggerTag);
        }

        public void TriggerEnd(string triggerTag)
        {
            nextSource = GetComponent<ITriggerTarget>();
            nextTarget = nextSource;

            nextSourceTransform = transform;
            nextTargetTransform = transform;

            FireEnd(triggerTag);
        }

        public void TriggerSimple(string triggerTag, ITriggerTarget triggerSource, ITriggerTarget triggerTarget, Transform sourceTransform, Transform targetTransform)
        {
            nextSource = triggerSource;
            nextTarget = triggerTarget;
            
            nextSourceTransform = sourceTransform;
            nextTargetTransform = targetTransform;

            FireSimple(triggerTag);
        }

        public void TriggerStart(string triggerTag, ITriggerTarget triggerSource, ITriggerTarget triggerTarget, Transform sourceTransform, Transform targetTransform)
        {
            nextSource = triggerSource;
            nextTarget = triggerTarget;
            
            nextSourceTransform = sourceTransform;
            nextTargetTransform = targetTransform;

            FireStart(triggerTag);
        }

        public void TriggerEnd(string triggerTag, ITriggerTarget triggerSource, ITriggerTarget triggerTarget, Transform sourceTransform, Transform targetTransform)
        {
            nextSource = triggerSource;
            nextTarget = triggerTarget;
            
            nextSourceTransform = sourceTransform;
            nextTargetTransform = targetTransform;

            FireEnd(triggerTag);
        }

        /// <summary>
        /// Builds a BasicTriggerEvent for the given tag and type from the staged fields and does
        /// not reset them afterwards.
        /// </summary>
        protected override TriggerEvent CreateEvent(string triggerTag, TriggerTypes triggerType)
        {
            return new BasicTriggerEvent(triggerTag, triggerType)
                {
                    SourceTransform = nextSourceTransform,
                    Source = nextSource,
                    TargetTransform = nextTargetTransform,
                    Target = nextTarget,
                };
        }
    }
}
