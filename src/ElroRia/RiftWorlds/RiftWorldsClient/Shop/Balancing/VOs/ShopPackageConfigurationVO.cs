using System;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Shop.Balancing.VOs
{
    /// <summary>
    /// A package of the shop configuration: its tab, name, price in hard or soft currency and the reward
    /// configuration it grants.
    /// </summary>
    [Serializable]
    public class ShopPackageConfigurationVO
    {
        public int Id;
        public string Name;
        public ShopPackageTypes Type;
        public int HardCurrencyCost;
        public int SoftCurrencyCost;
        public int RewardId;
    }
}
