/*
 * Crown chest panel for the reward inbox that uses BaseCrownChestPanelController unchanged. It
 * lacks the chest-press handler and data request that PvPCrownChestPanelController adds.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop.RewardInbox.Chests;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox.Chests
{
    public class RewardInboxCrownChestPanelController : BaseCrownChestPanelController
    {
        public RewardInboxCrownChestPanelController()
        {
            
        }
    }
}
