/*
 * Shows the inbox list for rune rewards by overriding the entry type to Rune and supplying its
 * title id.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Rewarddata;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox
{
    public class RewardInboxRuneListController : RewardInboxListController
    {
        public override RewardTypes RewardType
        {
            get { return RewardTypes.Rune; }
        }

        protected override string titleTextId => "rewardinbox_label_runes";
    }
}
