using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Service
{
    /// <summary>
    /// The Prime Day offer, valid while the one in PrimeDayModel runs.
    /// </summary>
    public class PrimeDayService : BasePrimeService
    {
        protected override PrimeTypes PrimeType
        {
            get { return PrimeTypes.PrimeDay; }
        }

        protected override long EndTime
        {
            get
            {
                PrimeDayInfoVO info = ModelRegistry.Get<PrimeDayModel>().PrimeDayInfo;
                return info != null ? info.EndTime : 0L;
            }
        }

        protected override void SetPopupDisplayStatus(PrimePopupDisplayStates status)
        {
            ModelRegistry.Get<PrimeDayModel>().PopupDisplayStatus = status;
        }

        /// <summary>
        /// Keeps the offer the server sent (null for none); a new offer's popup has opened if the server
        /// says so.
        /// </summary>
        public void SetPrimeDayInfo(PrimeDayInfoVO info)
        {
            PrimeDayModel model = ModelRegistry.Get<PrimeDayModel>();
            if (info == null || model.PrimeDayInfo == null || model.PrimeDayInfo.EndTime != info.EndTime)
            {
                model.PopupDisplayStatus = info != null && info.PopupDisplayed ? PrimePopupDisplayStates.PRIME_POPUP_DISPLAYED : PrimePopupDisplayStates.PRIME_POPUP_NOT_DISPLAYED;
            }
            model.PrimeDayInfo = info;
            OnOfferUpdated();
        }
    }
}
