/*
 * Tab control for the quest log that attaches one notification tag to each tab button. Initialize
 * must run before SetNotificationTagNumber, which forwards a tab index and a count to the tags
 * created there.
 */
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Quest
{
    public class QuestTabControl : BaseTabControl
    {
        private TabControlNotificationTags notificationTags;

        public void Initialize()
        {
            this.SetupTabControl();
            this.notificationTags = new TabControlNotificationTags();

            for (int i = 0; i < this.tabButtons.Count; i++)
            {
                this.notificationTags.AddTab(this.tabButtons[i].transform);
            }
        }

        public void SetNotificationTagNumber(int tab, int number)
        {
            this.notificationTags.SetNotificationTagNumber(tab, number);
        }
    }
}
