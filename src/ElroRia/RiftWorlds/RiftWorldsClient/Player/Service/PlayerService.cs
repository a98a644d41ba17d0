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
    }
}
