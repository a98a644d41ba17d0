using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs
{
    /// <summary>
    /// Where the player stands in PvP: the world the PvP island shows and the player's rank.
    /// </summary>
    public class PvPProgressVO
    {
        public IWorldEntity World { get; set; }

        public PvPRankVO Rank { get; set; }
    }
}
