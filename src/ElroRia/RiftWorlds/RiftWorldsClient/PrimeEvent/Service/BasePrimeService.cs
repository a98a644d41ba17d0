using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Signals.Flow;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Services;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Service
{
    /// <summary>
    /// A timed offer: valid from the moment the server sends it until its end time. While it runs, a
    /// recurring action raises PrimeTimerUpdatedSignal every second; when it ends, PrimeDeactivatedSignal.
    /// When its popup has been shown (PrimePopupDisplayedSignal), the model and the server note it.
    /// </summary>
    public abstract class BasePrimeService
    {
        private RecurrentGameTimedAction timer;

        protected BasePrimeService()
        {
            SignalRegistry<PrimeTypes>.Get<PrimePopupDisplayedSignal>().AddListener(OnPopupDisplayed);
        }

        protected abstract PrimeTypes PrimeType { get; }

        /// <summary>
        /// When the offer ends, in Unix seconds; 0 when none runs.
        /// </summary>
        protected abstract long EndTime { get; }

        protected abstract void SetPopupDisplayStatus(PrimePopupDisplayStates status);

        public bool IsValid()
        {
            return SecondsRemaining() > 0f;
        }

        public float SecondsRemaining()
        {
            return (float)Math.Max(0.0, EndTime - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0);
        }

        /// <summary>
        /// Called once the model holds the offer the server sent: raises PrimeActivatedSignal for a
        /// running one and starts its timer.
        /// </summary>
        protected void OnOfferUpdated()
        {
            if (timer != null)
            {
                ServiceRegistry.Get<TimedActionService>().Remove(timer);
                timer = null;
            }
            if (!IsValid())
            {
                return;
            }

            SignalRegistry<PrimeTypes>.Get<PrimeActivatedSignal>().Dispatch(PrimeType);
            timer = new RecurrentGameTimedAction(Tick, 1f, 1f, false);
            ServiceRegistry.Get<TimedActionService>().Add(timer);
        }

        private void OnPopupDisplayed(PrimeTypes primeType)
        {
            if (primeType != PrimeType)
            {
                return;
            }
            SetPopupDisplayStatus(PrimePopupDisplayStates.PRIME_POPUP_DISPLAYED);
            Dictionary<string, object> request = new Dictionary<string, object> { { "type", primeType.ToString() } };
            ServiceRegistry.Get<RiftWorldsClientService>().Request("primePopupDisplayed", request, answer => { });
        }

        private void Tick()
        {
            float secondsRemaining = SecondsRemaining();
            SignalRegistry<PrimeTypes, float>.Get<PrimeTimerUpdatedSignal>().Dispatch(PrimeType, secondsRemaining);
            if (secondsRemaining <= 0f)
            {
                ServiceRegistry.Get<TimedActionService>().Remove(timer);
                timer = null;
                SignalRegistry<PrimeTypes>.Get<PrimeDeactivatedSignal>().Dispatch(PrimeType);
            }
        }
    }
}
