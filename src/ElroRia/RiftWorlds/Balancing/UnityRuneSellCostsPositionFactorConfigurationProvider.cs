/*
 * Supplies the rune sell cost position factors by loading the
 * RuneSellCostsPositionFactorConfigurationSO asset at its path constant through ResourceManager
 * and returning its RuneSellCostsPositionFactor array.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.Balancing
{
    public class UnityRuneSellCostsPositionFactorConfigurationProvider : ExternalService, IRuneSellCostsPositionFactorConfigurationProvider
    {
        public const string RuneSellCostsPositionFactorConfigurationPath = "Configuration/RuneSellCostsPositionFactorConfiguration";

        #region API methods

        public RuneSellCostsPositionFactorVO[] GetRuneSellCostsPositionFactorConfigurations()
        {
            // Nothing is stored between calls, so every request goes back to ResourceManager.Get.
            return ResourceManager.Get<RuneSellCostsPositionFactorConfigurationSO>(RuneSellCostsPositionFactorConfigurationPath).RuneSellCostsPositionFactor;
        }

        #endregion
    }

}
