using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Balancing.VOs
{
    /// <summary>
    /// A Prime Day offer: each RequiredHardCurrencyAmount of hard currency bought during it gives the
    /// reward RewardId, at most MaximalBuyAmount times.
    /// </summary>
    [Serializable]
    public class PrimeDayConfigurationVO
    {
        public int Id;
        public int RewardId;
        public int RequiredHardCurrencyAmount;
        public int MaximalBuyAmount;
    }
}
