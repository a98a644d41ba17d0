// Stand-in for the game server: gacha tickets of one kind that a player holds.
namespace RiftWorldsServer
{
    /// <summary>
    /// Tickets of a gacha ticket configuration, and how many.
    /// </summary>
    public class TicketRecord
    {
        public int ConfigId { get; set; }

        public int Amount { get; set; }
    }
}
