/*
 * PvP crown chest panel for the home screen. Both overrides only call the base, so it behaves
 * exactly like PvPCrownChestPanelController.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Models;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox.Chests
{
    public class PvPHomeScreenCrownChestPanelController : PvPCrownChestPanelController
    {
        public PvPHomeScreenCrownChestPanelController()
        {

        }

        public override void UpdateData()
        {
            base.UpdateData();
        }

        public override void RequestData()
        {
            base.RequestData();
        }
    }
}
