/*
 * Guide quest list: Awake only sets the inherited questType after base.Awake, leaving loading and
 * display to QuestListController.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Quests;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Signals.Server;

namespace ElroRia.RiftWorlds.MetaLoop.Quest.ListController
{
    public class GuideQuestListController : QuestListController
    {
        #region Overrides

        protected override void Awake()
        {
            base.Awake();

            questType = QuestTypes.QUEST_TYPE_GUIDE;
        }
        
        #endregion
    }
}
