using System;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvP.Balancing.VOs
{
    /// <summary>
    /// PvP's settings: the world of the PvP island, the location and mana of a match, the PvP energy it
    /// costs, the points a win gains and a loss costs, and how far from the player's points the
    /// server looks for an opponent.
    /// </summary>
    [Serializable]
    public class PvPConfigurationVO
    {
        public Worlds World;
        public int LocationId;
        public int Mana;
        public int RequiredEnergy;
        public int PointsForWin;
        public int PointsForLoss;
        public int MatchmakingRange;
    }
}
