/*
 * Dispatches trigger events from an object that must sit under a parent. Events target the
 * parent's ITriggerTarget and carry this object's transform, and ListenerParent returns the parent
 * object.
 */
using System;

using UnityEngine;

using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Events;

namespace ElroRia.RiftWorlds.CoreLoop.Battle.React.Triggers
{
    public class AnimationTrigger : TriggerDispatcher
    {
        private void TriggerSimple(string triggerTag)
        {
            FireSimple(triggerTag);
        }

        private void TriggerStart(string triggerTag)
        {
            FireStart(triggerTag);
        }

        private void TriggerEnd(string triggerTag)
        {
            FireEnd(triggerTag);
        }

        protected override TriggerEvent CreateEvent(string triggerTag, TriggerTypes triggerType)
        {
            // A null or empty tag throws ArgumentException naming this object, instead of the
            // event reaching listeners.
            if (string.IsNullOrEmpty(triggerTag))
            {
                throw new ArgumentException("Hero Animation firing trigger with an invalid tag: " + name);
            }

            var newEvent = new AnimationTriggerEvent(triggerTag, triggerType);

            // Without a parent this line throws, and a parent lacking ITriggerTarget leaves Target
            // null.
            ITriggerTarget heroBattleControllerAdapter = transform.parent.GetComponent<ITriggerTarget>();

            newEvent.Target = heroBattleControllerAdapter;            
            newEvent.AnimationTransform = transform;

            return newEvent;
        }

        protected override GameObject ListenerParent
        {
            get
            {
                return gameObject.transform.parent.gameObject;
            }
        }
    }
}
