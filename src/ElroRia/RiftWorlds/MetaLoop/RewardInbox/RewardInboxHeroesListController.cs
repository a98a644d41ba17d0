/*
 * Reward inbox list for hero rewards. It sets RewardType to HERO and the title text key, leaving
 * all listing to RewardInboxListController.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Rewarddata;
using ElroRia.RiftWorlds.MetaLoop.RewardInbox;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox
{
    public class RewardInboxHeroesListController : RewardInboxListController
    {
        public RewardInboxHeroesListController()
        {
        }

        public override RewardTypes RewardType => RewardTypes.HERO;

        protected override string titleTextId => "rewardinbox_label_heroes";
    }
}
