using System;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Balancing.VOs
{
    /// <summary>
    /// A chest of the chest configuration: its rarity, how long it takes to unlock (seconds), the hard
    /// currency opening it costs before any of that time has passed, and the reward it is rolled from.
    /// </summary>
    [Serializable]
    public class ChestConfigurationVO
    {
        public int Id;
        public ChestRarities Rarity;
        public int UnlockDuration;
        public int HardCurrencyPrice;
        public int RewardId;
    }
}
