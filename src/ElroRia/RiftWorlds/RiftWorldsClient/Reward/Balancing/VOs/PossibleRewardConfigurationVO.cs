using System;
using Com.Elroria.Riftworlds.Protobuf.Data.Rewarddata;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs
{
    /// <summary>
    /// One part of a configured reward: what it gives (ItemId names the hero, rune drop or chest where
    /// the type needs one) and the range its amount is rolled from.
    /// </summary>
    [Serializable]
    public class PossibleRewardConfigurationVO
    {
        public RewardTypes Type;
        public int ItemId;
        public int Min;
        public int Max;
    }
}
