using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Service
{
    /// <summary>
    /// The Prime Time offer, valid while the one in PrimeTimeModel runs.
    /// </summary>
    public class PrimeTimeService : BasePrimeService
    {
        protected override PrimeTypes PrimeType
        {
            get { return PrimeTypes.PrimeTime; }
        }

        protected override long EndTime
        {
            get
            {
                PrimeTimeInfoVO info = ModelRegistry.Get<PrimeTimeModel>().PrimeTimeInfo;
                return info != null ? info.EndTime : 0L;
            }
        }

        protected override void SetPopupDisplayStatus(PrimePopupDisplayStates status)
        {
            ModelRegistry.Get<PrimeTimeModel>().PopupDisplayStatus = status;
        }

        /// <summary>
        /// Keeps the offer the server sent (null for none); a new offer's popup has opened if the server
        /// says so.
        /// </summary>
        public void SetPrimeTimeInfo(PrimeTimeInfoVO info)
        {
            PrimeTimeModel model = ModelRegistry.Get<PrimeTimeModel>();
            if (info == null || model.PrimeTimeInfo == null || model.PrimeTimeInfo.EndTime != info.EndTime)
            {
                model.PopupDisplayStatus = info != null && info.PopupDisplayed ? PrimePopupDisplayStates.PRIME_POPUP_DISPLAYED : PrimePopupDisplayStates.PRIME_POPUP_NOT_DISPLAYED;
            }
            model.PrimeTimeInfo = info;
            OnOfferUpdated();
        }
    }
}
