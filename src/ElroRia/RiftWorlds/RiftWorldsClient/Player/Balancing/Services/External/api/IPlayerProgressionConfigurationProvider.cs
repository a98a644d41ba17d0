using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Player.Balancing.Services.External.api
{
    /// <summary>
    /// Serves the player levels by level.
    /// </summary>
    public interface IPlayerProgressionConfigurationProvider
    {
        Dictionary<int, PlayerLevelConfigurationVO> GetPlayerLevelConfigurations();
    }
}
