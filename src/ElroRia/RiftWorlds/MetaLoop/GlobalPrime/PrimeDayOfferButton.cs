/*
 * Prime offer button bound to the day prime type, with its visibility taken from PrimeDayService.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Service;

namespace ElroRia.RiftWorlds.MetaLoop.GlobalPrime
{
	public class PrimeDayOfferButton : BasePrimeOfferButton
	{
		protected override void Awake()
		{
			base.Awake();
			primeType = PrimeTypes.Day;
			primeService = ServiceRegistry.Get<PrimeDayService>();
		}
	}
}
