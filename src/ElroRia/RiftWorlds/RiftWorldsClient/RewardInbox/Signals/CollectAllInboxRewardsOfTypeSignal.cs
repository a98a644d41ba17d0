using Com.Elroria.Riftworlds.Protobuf.Data.Rewarddata;
using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.Signals
{
    /// <summary>
    /// Asks the server to give the player the rewards of every inbox entry of a reward type.
    /// </summary>
    public class CollectAllInboxRewardsOfTypeSignal : Signal<RewardTypes>
    {
    }
}
