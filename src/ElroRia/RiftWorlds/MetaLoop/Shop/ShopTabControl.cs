/*
 * Shop tab control that attaches one notification tag to each tab button; Initialize must run
 * before SetNotificationTagActive, which addresses tags by tab index in button order.
 */
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Shop
{
    public class ShopTabControl : BaseTabControl
    {
        private TabControlNotificationTags notificationTags;

        public void Initialize()
        {
            SetupTabControl();

            notificationTags = new TabControlNotificationTags();
            for (int i = 0; i < tabButtons.Count; i++)
            {
                notificationTags.AddTab(tabButtons[i].transform);
            }
        }

        public void SetNotificationTagActive(int tab, bool visible)
        {
            notificationTags.SetNotificationTagActive(tab, visible);
        }
    }
}
