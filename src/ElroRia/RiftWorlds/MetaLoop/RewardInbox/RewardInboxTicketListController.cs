/*
 * Narrows the shared inbox list to premium ticket rewards by giving the type filter and the title
 * id it shows.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Rewarddata;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox
{
    public class RewardInboxTicketListController : RewardInboxListController
    {
        public override RewardTypes RewardType
        {
            get { return RewardTypes.PremiumTickets; }
        }

        protected override string titleTextId => "rewardinbox_label_tickets";
    }
}
