/*
 * Hands out the tutorial configuration. It loads the configuration from the
 * TutorialConfigurationSO asset on the first request and keeps it until UnloadConfiguration clears
 * it.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Services.Externals.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
	public class UnityTutorialConfigurationProvider : ExternalService, ITutorialConfigurationProvider
	{
		#region Constants

		public const string ConfigurationPath = "Configuration/TutorialConfiguration";

		#endregion

		#region Members

		/// <summary>
		/// Cache for the loaded configuration, where null means it is not loaded.
		/// </summary>
		private TutorialConfigurationVO tutorialConfiguration;

		#endregion

		#region API methods

		public TutorialConfigurationVO GetTutorialConfiguration()
		{
			if (tutorialConfiguration == null)
			{
				tutorialConfiguration = ResourceManager.Get<TutorialConfigurationSO>(ConfigurationPath).Configuration;
			}
			return tutorialConfiguration;
		}

		/// <summary>
		/// Only drops the cached reference, so the next GetTutorialConfiguration call loads it
		/// through ResourceManager again.
		/// </summary>
		public void UnloadConfiguration()
		{
			tutorialConfiguration = null;
		}

		#endregion
	}
}
