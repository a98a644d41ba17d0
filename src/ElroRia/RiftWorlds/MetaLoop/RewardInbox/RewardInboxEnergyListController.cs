/*
 * Reward inbox list for energy rewards. It sets RewardType to ENERGY and the title text key,
 * leaving all listing to RewardInboxListController.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Rewarddata;
using ElroRia.RiftWorlds.MetaLoop.RewardInbox;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox
{
    public class RewardInboxEnergyListController : RewardInboxListController
    {
        public RewardInboxEnergyListController()
        {
        }

        public override RewardTypes RewardType => RewardTypes.ENERGY;

        protected override string titleTextId => "rewardinbox_label_energy";
    }
}
