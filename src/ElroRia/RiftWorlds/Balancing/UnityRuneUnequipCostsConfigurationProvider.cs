/*
 * Supplies the rune unequip costs by loading the RuneUnequipCostsConfigurationSO asset at
 * RuneUnequipCostsConfigurationPath through ResourceManager and returning its RuneUnequipCosts
 * array.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.Balancing
{
    public class UnityRuneUnequipCostsConfigurationProvider : ExternalService, IRuneUnequipCostsConfigurationProvider
    {
        public const string RuneUnequipCostsConfigurationPath = "Configuration/RuneUnequipCostsConfiguration";

        #region API methods

        public RuneUnequipCostVO[] GetRuneUnequipCostsConfigurations()
        {
            // Nothing is stored between calls, so every request goes back to ResourceManager.Get.
            return ResourceManager.Get<RuneUnequipCostsConfigurationSO>(RuneUnequipCostsConfigurationPath).RuneUnequipCosts;
        }

        #endregion
    }
}
