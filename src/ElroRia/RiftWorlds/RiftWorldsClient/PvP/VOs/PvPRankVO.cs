using Com.Elroria.Riftworlds.Protobuf.Data.PvpBattle;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs
{
    /// <summary>
    /// A player's PvP rank: the league and the points in it.
    /// </summary>
    public class PvPRankVO
    {
        public PvPLeagues League;
        public int Amount;
    }
}
