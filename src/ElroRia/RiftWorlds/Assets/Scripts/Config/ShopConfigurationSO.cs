/*
 * Unity asset that holds shop package configurations as a serialized array of package entries.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    /// <summary>
    /// use ShopPackageConfigurationVO.cs
    /// </summary>
    public class ShopConfigurationSO : ScriptableObject
    {
        public ShopPackageConfigurationVO[] ShopPackages;
    }
}
