using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Player.Balancing.Services
{
    /// <summary>
    /// The player levels, read once from the bound IPlayerProgressionConfigurationProvider. A player's
    /// XP counts within the current level; the highest configured level is the last.
    /// </summary>
    public class PlayerProgressionConfigurationService
    {
        private Dictionary<int, PlayerLevelConfigurationVO> levels;

        public bool MaxPlayerLevelReached(int level)
        {
            return !Levels.ContainsKey(level + 1);
        }

        /// <summary>
        /// The XP it takes to go from a level to the next; 0 at the last level.
        /// </summary>
        public int GetRequiredXpForNextLevel(int level)
        {
            PlayerLevelConfigurationVO configuration;
            return !MaxPlayerLevelReached(level) && Levels.TryGetValue(level, out configuration) ? configuration.XpForNextLevel : 0;
        }

        /// <summary>
        /// How far the player is towards the next level, from 0 to 1; 1 at the last level.
        /// </summary>
        public float GetPlayerProgressPercentage(PlayerVO player)
        {
            int required = GetRequiredXpForNextLevel(player.Level);
            return required > 0 ? System.Math.Min(1f, (float)player.Xp / required) : 1f;
        }

        private Dictionary<int, PlayerLevelConfigurationVO> Levels
        {
            get
            {
                if (levels == null)
                {
                    levels = ExternalDependenciesRegistry.Get<IPlayerProgressionConfigurationProvider>().GetPlayerLevelConfigurations();
                }
                return levels;
            }
        }
    }
}
