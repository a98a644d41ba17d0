/*
 * Specialises the base offer button for PrimeTime: after the base Awake runs, it stores the
 * PrimeTime type and the PrimeTimeService from the service registry in inherited fields.
 */
namespace ElroRia.RiftWorlds.MetaLoop.GlobalPrime
{
    using Communication;
    using RiftWorldsClient.Helpers;
    using RiftWorldsClient.PrimeEvent.Enums;
    using RiftWorldsClient.PrimeEvent.Model;
    using RiftWorldsClient.PrimeEvent.VOs;
    using RiftWorldsClient.PrimeEvent.Service;
    using RiftWorldsClient.Shop.VOs;
    using UnityEngine;
    using UnityEngine.UI;
    using UI;

    public class PrimeTimeOfferButton : BasePrimeOfferButton
    {
        public PrimeTimeOfferButton()
        {
        }

        protected override void Awake()
        {
            base.Awake();

            this.primeType = PrimeTypes.PrimeTime;
            this.primeService = ServiceRegistry.Get<PrimeTimeService>();
        }
    }
}
