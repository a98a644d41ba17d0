/*
 * Extends the tap-and-hold group so a tooltip stays up for at least DelayTime seconds after a
 * press, even if released sooner. A press starts a countdown that each game update tick reduces by
 * unscaled delta time. Tooltips hide once the countdown has run out and the finger is up. When a
 * hide completes, OnTooltipHidden resets the state so the next press can show a new tooltip.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Signals;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Groups
{
    public class TapAndHoldTooltipGroupWithDelay<TTooltipContext> : TapAndHoldTooltipGroup<TTooltipContext> where TTooltipContext : class
    {
        private const float DelayTime = 2.0f;

        private bool isHolding;
        private float remainingTime;

        public TapAndHoldTooltipGroupWithDelay(TooltipConfigVO config, bool useLongTap) : base(config, useLongTap)
        {
            ResetState();
            OnTooltipHidden.AddListener(ResetState);
        }

        private void ResetState()
        {
            isHolding = false;
            remainingTime = 0f;
        }

        protected override void RegisterCore()
        {
            base.RegisterCore();
            SignalRegistry<float, float>.Get<GameDeltaUpdateSignal>().AddListener(OnUpdate);
        }

        protected override void UnRegisterCore()
        {
            base.UnRegisterCore();
            SignalRegistry<float, float>.Get<GameDeltaUpdateSignal>().RemoveListener(OnUpdate);
        }

        protected override void OnTapStart(GameObject targetObject, Vector2 position)
        {
            // A press during a running countdown only restarts the timer and shows nothing new.
            // Otherwise, earlier tooltips are hidden instantly before the new one is shown.
            if (remainingTime <= 0)
            {
                // Hide other tooltips such as active ones on top of each other.
                HideTooltips(true);

                base.OnTapStart(targetObject, position);
            }

            remainingTime = DelayTime;
            isHolding = true;
        }

        protected override void OnTapEnd(GameObject targetObject, Vector2 position)
        {
            isHolding = false;
            CheckConditions();
        }

        private void OnUpdate(float deltaTime, float unscaledDeltaTime)
        {
            if (remainingTime > 0)
            {
                remainingTime -= unscaledDeltaTime;
                CheckConditions();
            }
        }

        /// <summary>
        /// Example: a press released at 0.5 s leaves 1.5 s on the countdown, and the tick that
        /// brings it to 0 or below then hides the tooltip.
        /// </summary>
        private void CheckConditions()
        {
            // Hide the tooltips if the user lets go when the delay is finished.
            if (remainingTime <= 0 && !isHolding) HideTooltips(false);
        }
    }
}
