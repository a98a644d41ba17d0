using ElroRia.RiftWorlds.Communication.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Model
{
    /// <summary>
    /// The Prime Day offer the server last sent (null when none runs) and whether its popup has opened.
    /// </summary>
    public class PrimeDayModel : BaseModel
    {
        public PrimeDayInfoVO PrimeDayInfo { get; set; }

        public PrimePopupDisplayStates PopupDisplayStatus { get; set; }
    }
}
