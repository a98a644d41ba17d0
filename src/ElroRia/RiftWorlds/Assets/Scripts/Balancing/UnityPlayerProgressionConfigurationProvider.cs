/*
 * Builds a dictionary of player level configurations keyed by level number from the progression
 * asset. Unlike the cached providers, every call reads the asset again and returns a new
 * dictionary.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Balancing.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
	public class UnityPlayerProgressionConfigurationProvider : ExternalService, IPlayerProgressionConfigurationProvider
	{

		public const string ConfigurationPath = "Configuration/PlayerProgressionConfiguration";

		public UnityPlayerProgressionConfigurationProvider()
		{
		}

		public Dictionary<int, PlayerLevelConfigurationVO> GetPlayerLevelConfigurations()
		{
			var playerProgressionConfigContainer = ResourceManager.Get<PlayerProgressionConfigurationSO>(ConfigurationPath);
			// Pre-sized to the level count, since each array entry becomes exactly one key.
			var playerProgressionConfigurations = new Dictionary<int, PlayerLevelConfigurationVO>(playerProgressionConfigContainer.Levels.Length);
			for (var i = 0; i < playerProgressionConfigContainer.Levels.Length; i++)
			{
				PlayerLevelConfigurationVO playerLevelConfigurationVO = playerProgressionConfigContainer.Levels[i];
				// Add throws when two entries share a Level, so the asset must list each level
				// once. For example, levels 1, 2, 2 fail on the second 2.
				playerProgressionConfigurations.Add(playerLevelConfigurationVO.Level, playerLevelConfigurationVO);
			}

			return playerProgressionConfigurations;
		}
	}
}
