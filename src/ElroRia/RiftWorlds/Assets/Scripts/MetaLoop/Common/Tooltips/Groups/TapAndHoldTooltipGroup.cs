/*
 * Shows a tooltip while an element is pressed and hides the group's tooltips when the press ends.
 * Registering an element attaches handlers to a TouchEventDispatcher on its GameObject. The
 * handlers use either long-tap events or pointer down and up events, as chosen at construction. A
 * press looks up the element on the touched object and runs the same show steps as the manual
 * group. Any release hides every tooltip in the group with animation, and the application pause
 * signal hides them instantly.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.Application.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Signals;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Groups
{
    public class TapAndHoldTooltipGroup <TTooltipContext> : BaseTooltipGroup<TTooltipContext> where TTooltipContext : class
    {
        /// <summary>
        /// Both RegisterElement and UnRegisterElement read this flag, so the events that get
        /// unhooked are always the same pair that was hooked.
        /// </summary>
        private readonly bool useLongTap;

        public TapAndHoldTooltipGroup(TooltipConfigVO config, bool useLongTap = false) : base(config)
        {
            this.useLongTap = useLongTap;
        }

        protected override void RegisterCore()
        {
            SignalRegistry<bool>.Get<ApplicationPauseStateSignal>().AddListener(OnApplicationPause);
        }

        protected override void UnRegisterCore()
        {
            SignalRegistry<bool>.Get<ApplicationPauseStateSignal>().RemoveListener(OnApplicationPause);
        }

        protected override void RegisterElement(ITooltipElement<TTooltipContext> element)
        {
            TouchEventDispatcher dispatcher = element.gameObject.RequireComponent<TouchEventDispatcher>();

            if (useLongTap)
            {
                dispatcher.LongTapStartAction += OnTapStart;
                dispatcher.LongTapEndAction += OnTapEnd;
            }
            else
            {
                dispatcher.PointerDownAction += OnTapStart;
                dispatcher.PointerUpAction += OnTapEnd;
            }
        }

        protected override void UnRegisterElement(ITooltipElement<TTooltipContext> element)
        {
            TouchEventDispatcher dispatcher = element.gameObject.RequireComponent<TouchEventDispatcher>();

            if (useLongTap)
            {
                dispatcher.LongTapStartAction -= OnTapStart;
                dispatcher.LongTapEndAction -= OnTapEnd;
            }
            else
            {
                dispatcher.PointerDownAction -= OnTapStart;
                dispatcher.PointerUpAction -= OnTapEnd;
            }
        }

        protected virtual void OnTapStart(GameObject targetObject, Vector2 position)
        {
            // The element must be on the touched object itself. A component on a parent or child
            // is not found, and the press is ignored.
            ITooltipElement<TTooltipContext> element = targetObject.GetComponent<ITooltipElement<TTooltipContext>>();
            if (element != null)
            {
                OnElementPress(element);
            }
        }

        protected virtual void OnTapEnd(GameObject targetObject, Vector2 position)
        {
            HideTooltips(false);
        }

        /// <summary>
        /// Runs for both true and false, so resuming also hides any tooltips instantly.
        /// </summary>
        private void OnApplicationPause(bool isPaused)
        {
            HideTooltips(true);
        }

        private void OnElementPress(ITooltipElement<TTooltipContext> element)
        {
            if (!CanShowTooltip(element)) { return; }

            var tooltip = GetTooltipInstance(element);
            PositionTooltip(tooltip, element);
            AnimateTooltipIn(tooltip, false);
        }
    }
}
