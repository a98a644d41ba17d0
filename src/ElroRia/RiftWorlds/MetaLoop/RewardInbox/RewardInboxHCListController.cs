/*
 * Reward inbox list for hard currency. It sets RewardType to HARD_CURRENCY and the title text key,
 * leaving all listing to RewardInboxListController.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Rewarddata;
using ElroRia.RiftWorlds.MetaLoop.RewardInbox;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox
{
    public class RewardInboxHCListController : RewardInboxListController
    {
        public RewardInboxHCListController()
        {
        }

        public override RewardTypes RewardType => RewardTypes.HARD_CURRENCY;

        protected override string titleTextId => "rewardinbox_label_hc";
    }
}
