/*
 * Carries the tab the reward inbox should open on; RewardInboxDialog uses it as the tab index.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox
{
    public class RewardInboxContext : TransitionContext
    {
        public RewardInboxTabs OpenWithTab;

        public RewardInboxContext(RewardInboxTabs openWithTab)
        {
            OpenWithTab = openWithTab;
        }
    }
}
