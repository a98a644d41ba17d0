/*
 * Crown chest panel for PvP screens that adds two behaviours to BaseCrownChestPanelController.
 * Pressing the chest opens the reward inbox on its chest tab, and RequestData asks for fresh chest
 * inventory data.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop.RewardInbox.Chests;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox
{
    public class PvPCrownChestPanelController : BaseCrownChestPanelController
    {
        public PvPCrownChestPanelController()
        {
            
        }

        protected override void Awake()
        {
            base.Awake();
        }

        public override void RegisterView()
        {
            base.RegisterView();
            // Removed again in UnRegisterView, which keeps one handler per registration.
            chestButton.AddPressedListener(OnPressedChest);
        }

        public override void UnRegisterView()
        {
            base.UnRegisterView();
            chestButton.RemovePressedListener(OnPressedChest);
        }

        public virtual void RequestData()
        {
            // Only sends the request; nothing here waits for the reply or handles it.
            SignalRegistry.Get<GetChestInventoryDataSignal>().Dispatch();
        }

        protected virtual void OnPressedChest()
        {
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.RewardInbox, new RewardInboxContext(RewardInboxTabs.Chest));
        }
    }
}
