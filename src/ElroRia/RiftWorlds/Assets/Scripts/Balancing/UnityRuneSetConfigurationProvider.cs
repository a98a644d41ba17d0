/*
 * Supplies rune set configurations by loading the RuneSetsConfigurationSO asset at
 * RuneSetsConfigurationPath through ResourceManager and returning its RuneSets array.
 */
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    public class UnityRuneSetConfigurationProvider : ExternalService, IRuneSetConfigurationProvider
    {
        public const string RuneSetsConfigurationPath = "Configuration/RuneSetsConfiguration";

        #region API methods

        public RuneSetVO[] GetRuneSetConfigurations()
        {
            // No field keeps the result, so each call goes back to ResourceManager.Get for the
            // asset.
            return ResourceManager.Get<RuneSetsConfigurationSO>(RuneSetsConfigurationPath).RuneSets;
        }

        #endregion
    }
}
