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
    }
}
