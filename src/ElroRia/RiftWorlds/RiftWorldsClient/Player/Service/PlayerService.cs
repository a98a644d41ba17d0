using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Player.Service
{
    /// <summary>
    /// The logged-in player, once the server has sent the player's data, and the reward of the levels the
    /// player reached in the last battle (null when none).
    /// </summary>
    public class PlayerService
    {
        private PlayerVO currentPlayer;
        private RewardVO lastLevelUpReward;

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

        public RewardVO GetLastLevelUpReward()
        {
            return lastLevelUpReward;
        }

        public void SetLastLevelUpReward(RewardVO reward)
        {
            lastLevelUpReward = reward;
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
