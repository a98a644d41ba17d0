// Stand-in for the game server: the PvE battle a player started, as the server keeps it until its end.
namespace RiftWorldsServer
{
    /// <summary>
    /// A started PvE battle: which one, and the team sent into it.
    /// </summary>
    public class PvEBattleRecord
    {
        public int BattleId { get; set; }

        public int TeamId { get; set; }
    }
}
