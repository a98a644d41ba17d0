using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Shop.Balancing.Services.Config
{
    /// <summary>
    /// The shop's packages, from the bound IShopConfigurationProvider.
    /// </summary>
    public class ShopConfigurationService
    {
        /// <summary>
        /// The packages of one tab, in the configuration's order.
        /// </summary>
        public List<ShopPackageConfigurationVO> GetPackagesOfType(ShopPackageTypes type)
        {
            List<ShopPackageConfigurationVO> packages = new List<ShopPackageConfigurationVO>();
            foreach (ShopPackageConfigurationVO package in ExternalDependenciesRegistry.Get<IShopConfigurationProvider>().LoadShopPackages())
            {
                if (package.Type == type)
                {
                    packages.Add(package);
                }
            }
            return packages;
        }

        /// <summary>
        /// The package of an id; null for an id the configuration lacks.
        /// </summary>
        public ShopPackageConfigurationVO GetPackageById(int id)
        {
            foreach (ShopPackageConfigurationVO package in ExternalDependenciesRegistry.Get<IShopConfigurationProvider>().LoadShopPackages())
            {
                if (package.Id == id)
                {
                    return package;
                }
            }
            return null;
        }
    }
}
