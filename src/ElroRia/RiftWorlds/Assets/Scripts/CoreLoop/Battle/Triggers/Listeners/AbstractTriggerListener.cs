/*
 * Base for components that react to trigger events by tag, holding one data entry of type T per
 * tag. ProcessTrigger looks up the event's tag, checks the entry's IsEnabled and WorksInMenus
 * flags, and routes by TriggerType to the abstract Simple, Start or Stop handler that each
 * subclass implements. A tag with no entry is ignored unless it is the special constant tag, which
 * goes to ProcessSpecialTrigger.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Data;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Events;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Listeners
{
    public abstract class AbstractTriggerListener<T> : MonoBehaviour, ITriggerListener
        where T : TriggerableData
    {
        protected readonly Dictionary<string, T> triggerableDataTypes;
        
        protected AbstractTriggerListener()
        {
            triggerableDataTypes = new Dictionary<string, T>();
        }

        /// <summary>
        /// Adds triggerData under trigger and returns true when triggerableDataTypes has no key
        /// equal to triggerData.TriggerTag; otherwise it stores nothing and returns false.
        /// </summary>
        public virtual bool RegisterTriggerable(string trigger, T triggerData)
        {
            if (!triggerableDataTypes.ContainsKey(triggerData.TriggerTag))
            {
                triggerableDataTypes.Add(trigger, triggerData);
                return true;
            }

            return false;
        }

        public void ProcessTrigger(TriggerEvent triggerEvent)
        {
            if (triggerableDataTypes.ContainsKey(triggerEvent.TriggerTag))
            {
                var triggerableData = triggerableDataTypes[triggerEvent.TriggerTag];

                if (triggerableData.IsEnabled)
                {
                    // Entries marked WorksInMenus fire anywhere, while others fire only while
                    // BattleModel reports IsInBattle. Example: an entry with WorksInMenus false,
                    // triggered outside battle, is dropped without calling any handler.
                    if (triggerableData.WorksInMenus || ModelRegistry.Get<BattleModel>().IsInBattle)
                    {
                        switch (triggerEvent.TriggerType)
                        {
                            case TriggerTypes.SimpleTrigger:
                                SimpleTrigger(triggerableData, triggerEvent);
                                break;
                            case TriggerTypes.StartTrigger:
                                StartTrigger(triggerableData, triggerEvent);
                                break;
                            case TriggerTypes.EndTrigger:
                                StopTrigger(triggerableData, triggerEvent);
                                break;
                            default:
                                // Any TriggerTypes value other than the three handled ones throws
                                // instead of being ignored.
                                throw new Exception("Unhandled switch enum value: " + triggerEvent.TriggerType);
                        }
                    }
                }
            }
            else if (TriggerConstants.IsSpecialTrigger(triggerEvent.TriggerTag))
            {
                // This is reached only when no entry is registered for the tag.
                ProcessSpecialTrigger(triggerEvent);
            }
        }

        protected virtual void ProcessSpecialTrigger(TriggerEvent triggerEvent)
        {
            // Do nothing unless overridden
        }

        public abstract void TerminateAll();

        protected abstract void SimpleTrigger(T triggerableData, TriggerEvent triggerEvent);
        protected abstract void StartTrigger(T triggerableData, TriggerEvent triggerEvent);
        protected abstract void StopTrigger(T triggerableData, TriggerEvent triggerEvent);
    }
}
