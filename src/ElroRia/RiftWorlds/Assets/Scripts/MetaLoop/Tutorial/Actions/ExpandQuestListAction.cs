/*
 * Tutorial action that tells the current dialog's GuideQuestControl to slide its quests in.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager;
using ElroRia.RiftWorlds.MetaLoop.Quest;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Slides the current dialog's guide quests in.
    /// </summary>
    public class ExpandQuestListAction : BaseTutorialAction
    {
        public override void PerformAction()
        {
            // This needs an open dialog with an active GuideQuestControl below it, because
            // GetComponentInChildren without an argument skips inactive objects.
            UIManager.Instance.CurrentDialog.GetComponentInChildren<GuideQuestControl>().SlideInQuests();
        }
    }
}
