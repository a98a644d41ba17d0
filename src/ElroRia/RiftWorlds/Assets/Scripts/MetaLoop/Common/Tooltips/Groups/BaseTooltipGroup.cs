/*
 * Holds the shared machinery for a set of tooltip elements that all use one tooltip prefab and one
 * positioning rule. The constructor loads the prefab and creates a pool for it. Subclasses decide
 * when to show by implementing RegisterElement and UnRegisterElement, then call CanShowTooltip,
 * GetTooltipInstance, PositionTooltip and AnimateTooltipIn in that order. A shown tooltip stays in
 * activeTooltips until AnimateTooltipOut moves it to hidingTooltips, or drops it at once when
 * instant, and the Hide callback recycles it. The isRegistered flag decides whether elements added
 * or cleared later are hooked up or unhooked immediately.
 */
using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.Helpers.Pooling;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Groups
{
    public abstract class BaseTooltipGroup<TTooltipContext> :
        AbstractTooltipGroup,
        IDisposable
        where TTooltipContext : class
    {
        /// <summary>
        /// Elements are kept in insertion order and duplicates are not filtered, so adding the same
        /// element twice calls RegisterElement for it twice.
        /// </summary>
        protected readonly List<ITooltipElement<TTooltipContext>> tooltipElements;

        private TooltipPositioner<TTooltipContext> positioner;
        private TooltipConfigVO tooltipConfig;
        private GameObject prefab;

        private bool isRegistered;

        /// <summary>
        /// Tooltips that are shown and not yet told to hide. HideTooltips and HideTooltipForElement
        /// walk this list backwards because AnimateTooltipOut removes entries from it.
        /// </summary>
        private readonly List<BaseTooltip<TTooltipContext>> activeTooltips;
        /// <summary>
        /// Tooltips still animating out. Only HideTooltips(true) cuts them short.
        /// </summary>
        private readonly List<BaseTooltip<TTooltipContext>> hidingTooltips;

        protected BaseTooltipGroup(TooltipConfigVO config)
        {
            isRegistered = false;
            activeTooltips = new List<BaseTooltip<TTooltipContext>>();
            hidingTooltips = new List<BaseTooltip<TTooltipContext>>();

            tooltipElements = new List<ITooltipElement<TTooltipContext>>();
            tooltipConfig = config;
            positioner = new TooltipPositioner<TTooltipContext>
            {
                PositionRule = config.PositionRule,
                AnchoredLocation = tooltipConfig.AnchoredLocation
            };

            LoadPrefab();
        }

        private void LoadPrefab()
        {
            // Load fills the shared ResourceCache and Get reads the result back. A null result is
            // logged and no pool is created.
            ResourceCache.Instance.Load<GameObject>(tooltipConfig.PrefabPath);
            prefab = ResourceCache.Instance.Get<GameObject>(tooltipConfig.PrefabPath);

            if (prefab == null)
            {
                Log.Error(LogCategory.SYSTEMS, "Unable to load tooltip prefab: " + tooltipConfig.PrefabPath);
            }
            else
            {
                ObjectPool.CreatePool(prefab, 1);
            }
        }

        protected bool CanShowTooltip(ITooltipElement<TTooltipContext> element)
        {
            return element.TooltipContext != null;
        }

        /// <summary>
        /// Spawns a pooled prefab instance and passes it the element's context. The prefab root
        /// must carry a BaseTooltip of the same context type.
        /// </summary>
        protected BaseTooltip<TTooltipContext> GetTooltipInstance(ITooltipElement<TTooltipContext> element)
        {
            RectTransform parent = tooltipConfig.TooltipParent;
            if (parent == null)
            {
                // Without a configured parent, the tooltip goes under the nearest Canvas above the
                // element, so the element must sit inside a Canvas.
                parent = element.gameObject.GetComponentInParent<Canvas>().transform as RectTransform;
            }

            GameObject instance = prefab.Spawn(parent);

            var tooltip = instance.GetComponent<BaseTooltip<TTooltipContext>>();
            tooltip.SetContext(element.TooltipContext);

            return tooltip;
        }

        protected void PositionTooltip(BaseTooltip<TTooltipContext> tooltip, ITooltipElement<TTooltipContext> element)
        {
            positioner.PositionTooltip(tooltip, element);
        }

        protected void SetHighlight(ITooltipElement<TTooltipContext> element, bool isHighlighted)
        {
            var highlightable = element as ITooltipElementHighlightable;
            if (highlightable != null)
            {
                highlightable.SetHighlight(isHighlighted);
            }
        }

        protected void AnimateTooltipIn(BaseTooltip<TTooltipContext> tooltip, bool instant)
        {
            var interactableTooltip = tooltip as IInteractableTooltip;
            if (interactableTooltip != null)
            {
                interactableTooltip.Register();
            }

            // The tooltip is added before Show, so a HideTooltips call during the show animation
            // still finds it and hides it.
            activeTooltips.Add(tooltip);

            OnTooltipShowStart.Dispatch();
            tooltip.Show(instant, () => { OnTooltipEntered(tooltip); });
        }

        private void OnTooltipEntered(BaseTooltip<TTooltipContext> tooltip)
        {
            OnTooltipShown.Dispatch();
        }

        /// <summary>
        /// An instant hide skips hidingTooltips because nothing remains to cut short. Both paths
        /// recycle the tooltip in the Hide callback.
        /// </summary>
        protected void AnimateTooltipOut(BaseTooltip<TTooltipContext> tooltip, bool instant)
        {
            var interactableTooltip = tooltip as IInteractableTooltip;
            if (interactableTooltip != null)
            {
                interactableTooltip.UnRegister();
            }

            if (tooltip != null)
            {
                activeTooltips.Remove(tooltip);
                if (!instant)
                {
                    hidingTooltips.Add(tooltip);
                }

                OnTooltipHideStart.Dispatch();
                tooltip.Hide(instant, () => { OnTooltipExited(tooltip); });
            }
        }

        /// <summary>
        /// Runs when Hide completes. The Recycle call pairs with the Spawn in GetTooltipInstance.
        /// </summary>
        private void OnTooltipExited(BaseTooltip<TTooltipContext> tooltip)
        {
            hidingTooltips.Remove(tooltip);
            OnTooltipHidden.Dispatch();
            tooltip.Recycle();
        }

        public override void ClearElements()
        {
            for (int i = 0; i < tooltipElements.Count; i++)
            {
                var element = tooltipElements[i];
                SetHighlight(element, false);

                // Handlers are only removed while the group is registered, because unregistered
                // elements have none attached.
                if (isRegistered)
                {
                    UnRegisterElement(element);
                }
            }

            tooltipElements.Clear();
        }

        public override void AddElementsInParent(Transform parent)
        {
            ITooltipElement<TTooltipContext>[] elements = parent.GetComponentsInChildren<ITooltipElement<TTooltipContext>>();
            for (int i = 0; i < elements.Length; i++)
            {
                AddElement(elements[i]);
            }
        }

        public override void HideTooltipsFromParent(Transform parent)
        {
            ITooltipElement<TTooltipContext>[] elements = parent.GetComponentsInChildren<ITooltipElement<TTooltipContext>>();
            for (int i = 0; i < elements.Length; i++)
            {
                HideTooltipForElement(elements[i]);
            }
        }

        /// <summary>
        /// Contexts are compared by reference, since the class constraint makes == a reference
        /// check here. Walking backwards keeps indices valid: with three active tooltips, removing
        /// index 2 leaves 0 and 1 in place.
        /// </summary>
        private void HideTooltipForElement(ITooltipElement<TTooltipContext> element)
        {
            for (int i = activeTooltips.Count - 1; i >= 0; i--)
            {
                var tooltip = activeTooltips[i];
                if (tooltip.Context == element.TooltipContext)
                {
                    AnimateTooltipOut(tooltip, false);
                }
            }
        }

        public void AddElement(ITooltipElement<TTooltipContext> element)
        {
            tooltipElements.Add(element);
            if (isRegistered)
            {
                RegisterElement(element);
            }
        }

        /// <summary>
        /// An instant call first forces tooltips still animating out to finish and clears that
        /// list, then hides every active tooltip.
        /// </summary>
        public override void HideTooltips(bool instant)
        {
            if (instant)
            {
                for (int i = hidingTooltips.Count - 1; i >= 0; i--)
                {
                    AnimateTooltipOut(hidingTooltips[i], instant);
                }
                hidingTooltips.Clear();
            }

            for (int i = activeTooltips.Count - 1; i >= 0; i--)
            {
                AnimateTooltipOut(activeTooltips[i], instant);
            }
        }

        public override void Dispose()
        {
            HideTooltips(true);
            UnRegister();
        }

        /// <summary>
        /// Elements are hooked before RegisterCore runs, and UnRegister undoes these steps in
        /// reverse order.
        /// </summary>
        public override void Register()
        {
            if (isRegistered)
            {
                Log.Warning(LogCategory.SYSTEMS, "Attempting to register tooltip group twice!");
                return;
            }

            for (int i = 0; i < tooltipElements.Count; i++)
            {
                RegisterElement(tooltipElements[i]);
            }

            RegisterCore();

            isRegistered = true;
        }

        public override void UnRegister()
        {
            if (!isRegistered)
            {
                return;
            }

            UnRegisterCore();

            for (int i = 0; i < tooltipElements.Count; i++)
            {
                UnRegisterElement(tooltipElements[i]);
            }

            isRegistered = false;
        }

        /// <summary>
        /// Hooks for group-wide listeners. They run once per Register and once per UnRegister.
        /// </summary>
        protected virtual void RegisterCore()
        {
        }

        protected virtual void UnRegisterCore()
        {
        }

        protected abstract void RegisterElement(ITooltipElement<TTooltipContext> element);

        protected abstract void UnRegisterElement(ITooltipElement<TTooltipContext> element);
    }
}
