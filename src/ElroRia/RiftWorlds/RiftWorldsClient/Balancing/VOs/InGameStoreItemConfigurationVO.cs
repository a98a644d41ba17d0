using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs
{
    /// <summary>
    /// An item an in-game store slot may sell: the reward configuration it grants and its price in hard
    /// or soft currency.
    /// </summary>
    [Serializable]
    public class InGameStoreItemConfigurationVO
    {
        public int RewardId;
        public int HardCurrencyCost;
        public int SoftCurrencyCost;
    }
}
