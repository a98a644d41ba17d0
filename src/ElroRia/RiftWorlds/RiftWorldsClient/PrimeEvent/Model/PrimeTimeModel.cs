using ElroRia.RiftWorlds.Communication.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Model
{
    /// <summary>
    /// The Prime Time offer the server last sent (null when none runs) and whether its popup has opened.
    /// </summary>
    public class PrimeTimeModel : BaseModel
    {
        public PrimeTimeInfoVO PrimeTimeInfo { get; set; }

        public PrimePopupDisplayStates PopupDisplayStatus { get; set; }
    }
}
