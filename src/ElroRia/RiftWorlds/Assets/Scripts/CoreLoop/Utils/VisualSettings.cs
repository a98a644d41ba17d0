/*
 * Gathers per-frame callbacks from many components into one Update and one LateUpdate call on a
 * single scene instance. Callbacks are grouped by the registering component's runtime type in a
 * VisualEffect record, which holds the combined delegates and an enabled flag. Only enabled types
 * have their delegates attached to the private events that Update and LateUpdate invoke. The first
 * instance to awaken becomes the shared instance, registering before it exists only logs a
 * warning, and Start enables every type registered by then.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Utils
{
    public class VisualSettings : MonoBehaviour
    {
        /// <summary>
        /// Set by the first instance to run Awake. Enable and Disable use it without a null check,
        /// so they need a VisualSettings already awake in the scene.
        /// </summary>
        private static VisualSettings instance;
        /// <summary>
        /// Keyed by the concrete type of the registering component, so every instance of one
        /// component class shares one entry and is switched on or off together.
        /// </summary>
        public Dictionary<Type, VisualEffect> effects = new Dictionary<Type, VisualEffect>();

        public delegate void BatchMethodDelegate();
        /// <summary>
        /// Keeps one type's combined delegates even while that type is disabled, so EnableComponent
        /// can attach them all in one step.
        /// </summary>
        public class VisualEffect
        {
            public bool enabled;
            public BatchMethodDelegate update;
            public BatchMethodDelegate lateUpdate;
        }

        private event BatchMethodDelegate update;
        private event BatchMethodDelegate lateUpdate;

        public static void RegisterForUpdate(Component component, BatchMethodDelegate method)
        {
            if (instance == null)
            {
                Debug.LogWarning("No VisualSettings component in scene!");
            }
            else
            {
                // Adding to a type already enabled also adds the method to the live event, so the
                // new method runs from the next frame.
                var effect = instance.GetVisualEffect(component.GetType());
                effect.update += method;
                if (effect.enabled)
                {
                    instance.update += method;
                }
            }
        }

        public static void RegisterForLateUpdate(Component component, BatchMethodDelegate method)
        {
            if (instance == null)
            {
                Debug.LogWarning("No VisualSettings component in scene!");
            }
            else
            {
                var effect = instance.GetVisualEffect(component.GetType());
                effect.lateUpdate += method;
                if (effect.enabled)
                {
                    instance.lateUpdate += method;
                }
            }
        }

        /// <summary>
        /// Removing a method from a disabled type changes only the stored delegate. For an enabled
        /// type it also takes the method off the live event. With no instance the call does
        /// nothing, whereas registration warns.
        /// </summary>
        public static void UnregisterForUpdate(Component component, BatchMethodDelegate method)
        {
            if (instance != null)
            {
                var effect = instance.GetVisualEffect(component.GetType());
                effect.update -= method;
                if (effect.enabled)
                {
                    instance.update -= method;
                }
            }
        }

        public static void UnregisterForLateUpdate(Component component, BatchMethodDelegate method)
        {
            if (instance != null)
            {
                var effect = instance.GetVisualEffect(component.GetType());
                effect.lateUpdate -= method;
                if (effect.enabled)
                {
                    instance.lateUpdate -= method;
                }
            }
        }

        public static void Enable(Type type)
        {
            instance.EnableComponent(type);
        }

        public static void Disable(Type type)
        {
            instance.DisableComponent(type);
        }

        /// <summary>
        /// Creates an empty, disabled entry on first lookup, so unregistering or disabling a type
        /// that was never registered still leaves an entry behind.
        /// </summary>
        VisualEffect GetVisualEffect(Type componentType)
        {
            if (!effects.ContainsKey(componentType))
            {
                effects[componentType] = new VisualEffect();
            }
            return effects[componentType];
        }

        void Awake()
        {
            // A later VisualSettings destroys only this component, not its GameObject, and the
            // first one stays the shared instance.
            if (instance != null)
            {
                DestroyImmediate(this);
            }
            else
            {
                instance = this;
            }
        }

        void DisableComponent(Type componentType)
        {
            var effect = GetVisualEffect(componentType);
            if (effect.enabled)
            {
                effect.enabled = false;
                if (effect.lateUpdate != null)
                {
                    // Removes the stored combined delegate, which matches the methods added to the
                    // event while enabled; the enabled flag keeps add and remove paired.
                    lateUpdate -= effect.lateUpdate;
                }
                if (effect.update != null)
                {
                    update -= effect.update;
                }
            }
        }

        /// <summary>
        /// The enabled check makes a second Enable harmless. Without it, the stored delegates would
        /// be added to the events again and run twice per frame.
        /// </summary>
        void EnableComponent(Type componentType)
        {
            var effect = GetVisualEffect(componentType);
            if (!effect.enabled)
            {
                effect.enabled = true;
                if (effect.lateUpdate != null)
                {
                    lateUpdate += effect.lateUpdate;
                }
                if (effect.update != null)
                {
                    update += effect.update;
                }
            }
        }

        void Start()
        {
            // Everything registered before Start is turned on here; later registrations to a type
            // not yet enabled wait for an explicit Enable.
            foreach (var key in effects.Keys)
            {
                EnableComponent(key);
            }
        }

        void Update()
        {
            if (update != null)
            {
                update();
            }
        }

        void LateUpdate()
        {
            if (lateUpdate != null)
            {
                lateUpdate();
            }
        }
    }
}
