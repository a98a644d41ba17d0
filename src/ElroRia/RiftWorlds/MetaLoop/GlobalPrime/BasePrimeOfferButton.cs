/*
 * Button that is visible only while its prime offer is valid according to primeService. Subclasses
 * set primeType and primeService in Awake, which Unity runs before OnEnable, so the first
 * UpdateState already has a service. The owner must call Register and UnRegister in pairs; while
 * registered, activation and deactivation signals for the matching prime type re-check visibility,
 * and the timer label shows its countdown.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Signals.Flow;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.GlobalPrime
{
	public class BasePrimeOfferButton : BaseButton
	{
		private BasePrimeTimerLabel timerLabel;

		protected PrimeTypes primeType;

		protected BasePrimeService primeService;

		protected override void Awake()
		{
			base.Awake();
			timerLabel = GetUIComponent<BasePrimeTimerLabel>("Label");
		}

		private void OnEnable()
		{
			UpdateState();
		}

		public virtual void Register()
		{
			timerLabel.Register(primeType);
			SignalRegistry<PrimeTypes>.Get<PrimeActivatedSignal>().AddListener(OnPrimeStatusUpdated);
			SignalRegistry<PrimeTypes>.Get<PrimeDeactivatedSignal>().AddListener(OnPrimeStatusUpdated);
		}

		public virtual void UnRegister()
		{
			timerLabel.UnRegister();
			SignalRegistry<PrimeTypes>.Get<PrimeActivatedSignal>().RemoveListener(OnPrimeStatusUpdated);
			SignalRegistry<PrimeTypes>.Get<PrimeDeactivatedSignal>().RemoveListener(OnPrimeStatusUpdated);
		}

		protected virtual void OnPrimeStatusUpdated(PrimeTypes primeType)
		{
			if (this.primeType == primeType)
			{
				UpdateState();
			}
		}

		protected virtual void UpdateState()
		{
			SetVisible(primeService.IsValid());
		}
	}
}
