using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Events;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Listeners;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Waves.Signals;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers
{
    /// <summary>
    /// Base class for trigger dispatching
    /// Creates TriggerEvents and sends it to all TriggerListeners
    /// </summary>
    public abstract class TriggerDispatcher : MonoBehaviour
    {
        /// <summary>
        /// Stores looping (started) triggers
        /// </summary>
        private List<string> loopingTriggers = new List<string>();

        /// <summary>
        /// Local cache for quickly accessible TriggerListeners (on referenced GameObject)
        /// </summary>
        private ITriggerListener[] triggerListeners;

        /// <summary>
        /// Object to collect TriggerListeners from
        /// </summary>
        protected virtual GameObject ListenerParent
        {
            get { return gameObject; }
        }

        /// <summary>
        /// Create Trigger Event for TriggerListeners
        /// </summary>
        /// <param name="triggerTag">Animation event string</param>
        /// <param name="triggerType">Type of the event</param>
        /// <returns>TriggerEvent to be distributed to TriggerListeners</returns>
        protected abstract TriggerEvent CreateEvent(string triggerTag, TriggerTypes triggerType);

        protected virtual void OnEnable()
        {
            SignalRegistry.Get<StartNextWaveSignal>().AddListener(OnNextWaveStarted);
            SignalRegistry.Get<StopBattleSignal>().AddListener(OnBattleEnded);
        }

        protected virtual void OnDisable()
        {
            SignalRegistry.Get<StartNextWaveSignal>().RemoveListener(OnNextWaveStarted);
            SignalRegistry.Get<StopBattleSignal>().RemoveListener(OnBattleEnded);
        }

        /// <summary>
        /// Send simple (one animation frame) Trigger
        /// Will play Effect/SFX for single time
        /// </summary>
        /// <param name="triggerTag">tag / AnimationTrigger name</param>
        protected void FireSimple(string triggerTag)
        {
            SendTrigger(triggerTag, TriggerTypes.SimpleTrigger);
        }
        
        /// <summary>
        /// Send on Start of Trigger
        /// Play Effect/SFX until fireEnd is called
        /// </summary>
        /// <param name="triggerTag">tag / AnimationTrigger name</param>
        protected void FireStart(string triggerTag)
        {
	        // A tag is added on every start, so starting the same tag twice leaves two entries in
	        // the list.
	        loopingTriggers.Add(triggerTag);
            SendTrigger(triggerTag, TriggerTypes.StartTrigger);
        }
        
        /// <summary>
        /// Stop looping Effects/SFX
        /// </summary>
        /// <param name="triggerTag">tag / AnimationTrigger name</param>
        protected void FireEnd(string triggerTag)
        {
			// An end with no matching start is dropped, and Remove takes out only one entry per
			// call.
			if (loopingTriggers.Contains(triggerTag))
	        {
		        loopingTriggers.Remove(triggerTag);
	            SendTrigger(triggerTag, TriggerTypes.EndTrigger);
	        } 
        }

        private void SendTrigger(string triggerTag, TriggerTypes triggerType)
        {
            // A subclass may return null from CreateEvent to suppress a trigger; no listener is
            // then reached.
            TriggerEvent triggerEvent = CreateEvent(triggerTag, triggerType);

            if (triggerEvent == null)
            {
                return;
            }

            // Listeners are collected on first send only, so listeners added to ListenerParent
            // later are never reached.
            if (triggerListeners == null)
            {
                triggerListeners = ListenerParent.GetComponents<ITriggerListener>();
            }

            for (int i = 0; i < triggerListeners.Length; i++)
            {
                triggerListeners[i].ProcessTrigger(triggerEvent);
            }
        }

        /// <summary>
        /// Sends an end event for every looping tag but keeps them in the list, so a later FireEnd
        /// for the same tag still sends its own end.
        /// </summary>
        public void EndLooping()
        {
	        for (int i = 0, c = loopingTriggers.Count; i < c; i++)
	        {
		        SendTrigger(loopingTriggers[i], TriggerTypes.EndTrigger);
            }
        }

        public void TerminateAll()
        {
			// If nothing was ever sent, the listener cache is still empty and there is nothing to
			// terminate.
			if (triggerListeners == null)
				return;

	        for (int i = 0; i < triggerListeners.Length; i++)
	        {
		        triggerListeners[i].TerminateAll();
	        }
        }
        
        /// <summary>
        /// Looping effects must not carry over into the next wave or past the end of the battle.
        /// </summary>
        private void OnNextWaveStarted()
        {
	        EndLooping();
        }
        
        private void OnBattleEnded()
        {
	        EndLooping();
        }
    }
}
