/*
 * Supplies the rune sell cost sets by loading the RuneSellCostsSetConfigurationSO asset at
 * RuneSellCostsSetConfigurationPath through ResourceManager and returning its RuneSellCostsSet
 * array.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.Balancing
{
    public class UnityRuneSellCostsSetConfigurationProvider : ExternalService, IRuneSellCostsSetConfigurationProvider
    {
        public const string RuneSellCostsSetConfigurationPath = "Configuration/RuneSellCostsSetConfiguration";

        #region API methods

        public RuneSellCostsSetVO[] GetRuneSellCostsSetConfigurations()
        {
            // No field keeps the result, so each call repeats the ResourceManager.Get lookup.
            return ResourceManager.Get<RuneSellCostsSetConfigurationSO>(RuneSellCostsSetConfigurationPath).RuneSellCostsSet;
        }

        #endregion
    }
}
