/*
 * Attaches and tears down trigger listener components on a GameObject. AddTriggerComponents splits
 * a TriggerCollection into effect, sound and camera lists. For each non-empty list it requires the
 * matching listener component and registers every entry under its TriggerTag. The AddDefault
 * methods feed the DefaultTriggers presets through that same path. TerminateAll walks every
 * TriggerDispatcher on the object and its children.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Data;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Listeners;
using ElroRia.RiftWorlds.CoreLoop.Battle.React.Triggers.Listeners;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers
{
    public static class TriggerHelper
    {
        public static void TerminateAll(GameObject targetGameObject)
        {
            TriggerDispatcher[] dispatchers = targetGameObject.GetComponentsInChildren<TriggerDispatcher>();
            for (int i = 0; i < dispatchers.Length; i++)
            {
                // End events for started looping triggers are sent while the listeners still work,
                // before TerminateAll below shuts those listeners down.
                dispatchers[i].EndLooping();
                dispatchers[i].TerminateAll();
            }
        }

        public static void AddDefaultSkillTriggers(GameObject targetGameObject)
        {
            AddTriggerComponents(targetGameObject, DefaultTriggers.SkillTriggers);
        }

        public static void AddDefaultHeroTriggers(GameObject targetGameObject)
        {
            AddTriggerComponents(targetGameObject, DefaultTriggers.HeroTriggers);
        }
        
        public static void AddDefaultParticleTriggers(GameObject targetGameObject)
        {
            AddTriggerComponents(targetGameObject, DefaultTriggers.ParticleTriggers);
        }

        /// <summary>
        /// Add trigger components to specified target GameObject
        /// </summary>
        public static void AddTriggerComponents(GameObject targetGameObject, TriggerCollection triggers)
        {
            // A null collection adds nothing and raises no error.
            if (triggers != null)
            {
                AddListener<EffectTriggerListener, TriggerableEffectGroup>(targetGameObject, triggers.effectTriggers);
                AddListener<SoundTriggerListener, TriggerableSoundData>(targetGameObject, triggers.soundTriggers);
                AddListener<CameraTriggerListener, TriggerableCameraData>(targetGameObject, triggers.cameraTriggers);
            }
        }

        private static void AddListener<TListener, TDataType>(GameObject targetGameObject, System.Collections.Generic.List<TDataType> data) where TListener : AbstractTriggerListener<TDataType> where TDataType : TriggerableData
        {
			// An empty list adds no listener component, so the object only gains listeners for
			// trigger kinds that have data.
			if (data.Count > 0)
			{
				TListener triggerListener = targetGameObject.RequireComponent<TListener>();
				for (int j = 0; j < data.Count; j++)
				{
					// Each entry is registered under its own TriggerTag, which is the key
					// dispatched trigger events are matched against.
					triggerListener.RegisterTriggerable(data[j].TriggerTag, data[j]);
				}			
			}
        }
    }
}
