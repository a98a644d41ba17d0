/*
 * Label that shows a countdown for one prime type, updated from timer signals while registered.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Signals.Flow;
using ElroRia.RiftWorlds.UI;
using System;

namespace ElroRia.RiftWorlds.MetaLoop.GlobalPrime
{
	public class BasePrimeTimerLabel : BaseLabel
	{
		private PrimeTypes primeType;

		public virtual void Register(PrimeTypes primeType)
		{
			this.primeType = primeType;
			SignalRegistry<PrimeTypes, float>.Get<PrimeTimerUpdatedSignal>().AddListener(OnPrimeTimerUpdatedSignal);
		}

		public virtual void UnRegister()
		{
			SignalRegistry<PrimeTypes, float>.Get<PrimeTimerUpdatedSignal>().RemoveListener(OnPrimeTimerUpdatedSignal);
		}

		protected virtual void OnPrimeTimerUpdatedSignal(PrimeTypes primeType, float secondsRemaining)
		{
			// Signals for other prime types are ignored.
			if (this.primeType == primeType)
			{
				SetTimer(secondsRemaining);
			}
		}

		protected void SetTimer(float secondsRemaining)
		{
			TimeSpan timeSpan = TimeSpan.FromSeconds(secondsRemaining);
			// Only the Minutes and Seconds parts are printed, two digits each, and any fraction is
			// dropped, so 125.7 seconds gives "02:05"; hours are not shown.
			string text = $"{timeSpan.Minutes:D2}:{timeSpan.Seconds:D2}";
			SetLabel(text);
		}
	}
}
