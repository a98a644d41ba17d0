/*
 * Supplies rune drop configurations by loading the RuneDropConfigConfigurationSO asset at
 * RuneDropConfigConfigurationPath and returning its RuneDropConfigs array.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.Balancing
{
    public class UnityRuneDropConfigConfigurationProvider : ExternalService, IRuneDropConfigConfigurationProvider
    {
        public const string RuneDropConfigConfigurationPath = "Configuration/RuneDropConfigConfiguration";

        #region API methods

        public RuneDropConfigVO[] GetRuneDropConfigConfigurations()
        {
            // No cache is kept, so each call asks ResourceManager.Get for the asset again.
            return ResourceManager.Get<RuneDropConfigConfigurationSO>(RuneDropConfigConfigurationPath).RuneDropConfigs;
        }

        #endregion
    }
}
