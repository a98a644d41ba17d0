using ElroRia.RiftWorlds.Communication.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvE.Model
{
    /// <summary>
    /// The PvE battle the player chose on the map, and the team last sent into it.
    /// </summary>
    public class PvEBattleModel : BaseModel
    {
        public IBattleEntity CurrentBattle { get; set; }

        public int TeamId { get; set; }
    }
}
