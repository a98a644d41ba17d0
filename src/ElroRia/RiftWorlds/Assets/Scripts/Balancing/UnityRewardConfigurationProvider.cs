/*
 * Supplies reward configurations by loading the RewardsConfigurationSO asset at
 * RewardConfigurationPath through ResourceManager and returning its RewardConfigurations array.
 */
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs;
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    public class UnityRewardConfigurationProvider : ExternalService, IRewardConfigurationProvider
    {
        public const string RewardConfigurationPath = "Configuration/RewardConfiguration";
        #region API methods

        public RewardConfigurationVO[] LoadRewardConfigurations()
        {
            // Nothing is cached here, so every call asks ResourceManager.Get for the asset again.
            return ResourceManager.Get<RewardsConfigurationSO>(RewardConfigurationPath).RewardConfigurations;
        }

        #endregion
    }
}
