/*
 * Builds a rune upgrade configuration from its asset on the first request and caches it for later
 * calls. The two effect values are copied across as they are. The SC cost, HC cost and probability
 * lookups are each turned into their stored form by calling Deserialize on them.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.Balancing
{
	public class UnityRuneUpgradeConfigurationProvider : ExternalService, IRuneUpgradeConfigurationProvider
	{
		#region Members

		public const string RuneUpgradeConfigurationPath = "Configuration/RuneUpgradeConfiguration";

		/// <summary>
		/// Null until the first GetRuneUpgradeConfiguration call. After that, the same object is
		/// returned on every call.
		/// </summary>
		private RuneUpgradeConfigurationVO upgradeVo;

		#endregion 

		#region API methods

		public RuneUpgradeConfigurationVO GetRuneUpgradeConfiguration()
		{
			if (upgradeVo == null)
			{
				LoadConfiguration();
			}

			return upgradeVo;
		}

		#endregion 

		#region Helpers

		private void LoadConfiguration()
		{
			var data = ResourceManager.Get<RuneUpgradeConfigurationSO>(RuneUpgradeConfigurationPath);

            // A new value object is filled field by field from the asset, instead of the asset
            // being handed out.
            upgradeVo = new RuneUpgradeConfigurationVO();
            upgradeVo.RuneUpgradePrimaryEffect = data.RuneUpgradePrimaryEffect;
            upgradeVo.RuneUpgradeSecondaryEffect = data.RuneUpgradeSecondaryEffect;
            // Deserialize runs only when the configuration is loaded, so its cost is paid on the
            // first request alone.
            upgradeVo.RuneUpgradeSCCost = data.RuneUpgradeSCCostLookUp.Deserialize();
            upgradeVo.RuneUpgradeHCCost = data.RuneUpgradeHCCostLookUp.Deserialize();
            upgradeVo.RuneUpgradeProbabilities = data.RuneUpgradeProbabilitiesLookUp.Deserialize();
        }

		#endregion
	}
}
