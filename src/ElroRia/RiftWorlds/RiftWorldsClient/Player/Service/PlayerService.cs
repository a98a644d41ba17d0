using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Player.Service
{
    /// <summary>
    /// The logged-in player, once the server has sent the player's data.
    /// </summary>
    public class PlayerService
    {
        private PlayerVO currentPlayer;

        public bool IsCurrentPlayerDataAvailable()
        {
            return currentPlayer != null;
        }

        public PlayerVO GetCurrentPlayer()
        {
            return currentPlayer;
        }

        public void SetCurrentPlayer(PlayerVO player)
        {
            currentPlayer = player;
        }

        /// <summary>
        /// The summoning tickets the player has, of all kinds together.
        /// </summary>
        public int TotalAmountOfTicketsAvailableForCurrentPlayer()
        {
            int total = 0;
            foreach (TicketVO ticket in ServiceRegistry.Get<GachaService>().GetSortedListOfAvailablePlayerTickets())
            {
                total += ticket.Amount;
            }
            return total;
        }
    }
}
