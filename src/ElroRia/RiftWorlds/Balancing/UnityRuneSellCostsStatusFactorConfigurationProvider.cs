/*
 * Supplies the rune sell cost status factors by loading the
 * RuneSellCostsStatusFactorConfigurationSO asset at its path constant through ResourceManager and
 * returning its RuneSellCostsStatusFactor array.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.Balancing
{
    public class UnityRuneSellCostsStatusFactorConfigurationProvider : ExternalService, IRuneSellCostsStatusFactorConfigurationProvider
    {
        public const string RuneSellCostsStatusFactorConfigurationPath = "Configuration/RuneSellCostsStatusFactorConfiguration";

        #region API methods

        public RuneSellCostsStatusFactorVO[] GetRuneSellCostsStatusFactorConfigurations()
        {
            // No cache is kept, so each call repeats the ResourceManager.Get lookup.
            return ResourceManager.Get<RuneSellCostsStatusFactorConfigurationSO>(RuneSellCostsStatusFactorConfigurationPath).RuneSellCostsStatusFactor;
        }

        #endregion
    }
}
