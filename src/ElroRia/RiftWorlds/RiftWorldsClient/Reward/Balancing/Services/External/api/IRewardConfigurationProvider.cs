/*
 * Declares the contract that hands out every reward configuration at once, as one
 * RewardConfigurationVO array.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.Services.External.api
{
    /// <summary>
    /// Serves the reward configuration.
    /// </summary>
    public interface IRewardConfigurationProvider
    {
        RewardConfigurationVO[] LoadRewardConfigurations();
    }
}
