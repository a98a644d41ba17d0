/*
 * Quest list for weekly quests: it only sets questType after the base Awake, so requests and model
 * lookups use that type.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Quests;

namespace ElroRia.RiftWorlds.MetaLoop.Quest.ListController
{
    public class WeeklyQuestListController : QuestListController
    {
        protected override void Awake()
        {
            base.Awake();
            this.questType = QuestTypes.QuestWeekly;
        }
    }
}
