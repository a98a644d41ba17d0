/*
 * Supplies shop package configurations by loading the ShopConfigurationSO asset at
 * ConfigurationPath through ResourceManager and returning its ShopPackages array.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Balancing.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    public class UnityShopConfigurationProvider : ExternalService, IShopConfigurationProvider
    {
        #region Constants
        public const string ConfigurationPath = "Configuration/ShopConfiguration";
        #endregion

        #region API methods
        public ShopPackageConfigurationVO[] LoadShopPackages()
		{
			// Nothing is cached in this class, so every call asks ResourceManager.Get for the
			// asset again.
			return ResourceManager.Get<ShopConfigurationSO>(ConfigurationPath).ShopPackages;
        }
        #endregion
    }
}
