/*
 * Supplies the rune sell cost star grade factors by loading the
 * RuneSellCostsStarGradeFactorConfigurationSO asset at its path constant through ResourceManager
 * and returning its RuneSellCostsStarGradeFactor array.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.Balancing
{
    public class UnityRuneSellCostsStarGradeFactorConfigurationProvider : ExternalService, IRuneSellCostsStarGradeFactorConfigurationProvider
    {
        public const string RuneSellCostsStarGradeFactorConfigurationPath = "Configuration/RuneSellCostsStarGradeFactorConfiguration";

        #region API methods

        public RuneSellCostsStarGradeFactorVO[] GetRuneSellCostsStarGradeFactorConfigurations()
        {
            // Nothing is cached here, so every call asks ResourceManager.Get for the asset again.
            return ResourceManager.Get<RuneSellCostsStarGradeFactorConfigurationSO>(RuneSellCostsStarGradeFactorConfigurationPath).RuneSellCostsStarGradeFactor;
        }

        #endregion
    }
}
