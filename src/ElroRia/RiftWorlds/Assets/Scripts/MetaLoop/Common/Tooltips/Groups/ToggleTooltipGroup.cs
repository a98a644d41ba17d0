/*
 * Shows at most one tooltip at a time for the registered elements, toggled by taps. Registering an
 * element subscribes OnTap to the ClickAction of the TouchEventDispatcher on the element's
 * GameObject, so the tapped target is that element's own GameObject. A tap first clears the
 * current tooltip and highlight. It then opens the tapped element's tooltip only if that element
 * was not the one showing, so a second tap on the same element closes it. The selected element and
 * tooltip fields are set together in ShowTooltipFor and cleared together by ClearSelection or
 * HideTooltips.
 */
using ElroRia.RiftWorlds.Assets.Scripts.GeneralUtilities;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Groups
{
    public class ToggleTooltipGroup<TTooltipContext> : BaseTooltipGroup<TTooltipContext> where TTooltipContext : class
    {
        private ITooltipElement<TTooltipContext> selectedElement;
        private BaseTooltip<TTooltipContext> selectedTootip;

        public ToggleTooltipGroup(TooltipConfigVO config) : base(config)
        {
        }

        protected override void RegisterElement(ITooltipElement<TTooltipContext> element)
        {
            RiftWorlds.MetaLoop.Common.TouchEventDispatcher touchEventDispatcher = element.gameObject.RequireComponent<RiftWorlds.MetaLoop.Common.TouchEventDispatcher>();
            touchEventDispatcher.ClickAction += OnTap;
        }

        protected override void UnRegisterElement(ITooltipElement<TTooltipContext> element)
        {
            // Unregistering resolves the dispatcher on the same GameObject, so the handler added
            // in RegisterElement is the one removed.
            RiftWorlds.MetaLoop.Common.TouchEventDispatcher touchEventDispatcher = element.gameObject.RequireComponent<RiftWorlds.MetaLoop.Common.TouchEventDispatcher>();
            touchEventDispatcher.ClickAction -= OnTap;
        }

        public override void HideTooltips(bool instant)
        {
            base.HideTooltips(instant);
            // Clearing the selection here makes the next tap on the previously selected element
            // open its tooltip again instead of closing it.
            selectedTootip = null;
            selectedElement = null;
        }

        private void OnTap(GameObject target, Vector2 position)
        {
            // A tap inside an open interactable tooltip's screen rect is ignored so the tooltip
            // stays open and can be used; a non-interactable tooltip closes on any tap.
            IInteractableTooltip interactableTooltip = selectedTootip as IInteractableTooltip;
            if (interactableTooltip != null)
            {
                RectTransform rectTransform = selectedTootip.GetComponent<RectTransform>();
                if (rectTransform != null)
                {
                    Rect bounds = rectTransform.BoundsOnScreen();
                    if (bounds.Contains(position))
                        return;
                }
            }
            ITooltipElement<TTooltipContext> contextProvider = target.GetComponent<ITooltipElement<TTooltipContext>>();
            // The previous element is captured before ClearSelection nulls it, and the comparison
            // against it turns a repeat tap into a close.
            ITooltipElement<TTooltipContext> previouslySelectedElement = selectedElement;
            ClearSelection();

            if (contextProvider != null && contextProvider != previouslySelectedElement)
            {
                ShowTooltipFor(contextProvider);
            }
        }

        private void ShowTooltipFor(ITooltipElement<TTooltipContext> element)
        {
            if (!CanShowTooltip(element))
                return;

            selectedElement = element;
            selectedTootip = GetTooltipInstance(element);
            PositionTooltip(selectedTootip, element);
            AnimateTooltipIn(selectedTootip, false);

            SetHighlight(selectedElement, true);
        }

        private void ClearSelection()
        {
            if (selectedTootip != null)
            {
                SetHighlight(selectedElement, false);
                AnimateTooltipOut(selectedTootip, false);
                selectedTootip = null;
                selectedElement = null;
            }
        }
    }
}
