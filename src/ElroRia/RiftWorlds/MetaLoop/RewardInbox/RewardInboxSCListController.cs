/*
 * Narrows the shared inbox list to soft-currency rewards by giving the type filter and the title
 * id it shows.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Rewarddata;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox
{
    public class RewardInboxSCListController : RewardInboxListController
    {
        public override RewardTypes RewardType
        {
            get { return RewardTypes.SoftCurrency; }
        }

        protected override string titleTextId => "rewardinbox_label_sc";
    }
}
