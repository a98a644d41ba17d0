/*
 * ShopConfigurationService gets this from ExternalDependenciesRegistry and filters the packages it
 * returns by tab or by id.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Shop.Balancing.Services.External.api
{
    /// <summary>
    /// Serves the shop's packages.
    /// </summary>
    public interface IShopConfigurationProvider
    {
        /// <summary>
        /// Called afresh on every package lookup.
        /// </summary>
        ShopPackageConfigurationVO[] LoadShopPackages();
    }
}
