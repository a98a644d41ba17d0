/*
 * Hosts the free chest, crown chest and chest slot panels. View and core registration go to the
 * free and crown panels, and visibility goes to all three. InitializeViewFromCore hides everything
 * and requests the chest inventory. When ChestInventoryUpdatedSignal answers, the controller shows
 * itself only if the player chest slots content gate is unlocked, and it passes the inventory to
 * the slots panel. RegisterCore must run before InitializeViewFromCore for the answer to be heard.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.RewardInbox.Chests;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Models;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Services;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox
{
    // ReSharper disable once InconsistentNaming
    public class ChestController : BaseUI
    {
        private FreeChestPanelController freeChestPanel;
        private RewardInboxCrownChestPanelController crownChestPanel;
        private ChestSlotsPanelController chestSlotsPanelController;

        #region LifeCycle

        protected override void Awake()
        {
            base.Awake();

            freeChestPanel = GetUIComponent<FreeChestPanelController>("FreeChestPanel");
            chestSlotsPanelController = GetUIComponent<ChestSlotsPanelController>("ChestListPanel");
            crownChestPanel = GetUIComponent<RewardInboxCrownChestPanelController>("CrownChestPanel");
        }

        /// <summary>
        /// Only the free and crown panels take part in registration; the slots panel is driven
        /// through UpdateData alone.
        /// </summary>
        public virtual void RegisterView()
        {
            freeChestPanel.RegisterView();
            crownChestPanel.RegisterView();
        }

        public virtual void RegisterCore()
        {
            freeChestPanel.RegisterCore();
            crownChestPanel.RegisterCore();

            SignalRegistry<ChestInventory>.Get<ChestInventoryUpdatedSignal>().AddListener(OnChestInventoryUpdated);
        }

        public virtual void UnRegisterView()
        {
            freeChestPanel.UnRegisterView();
            crownChestPanel.UnRegisterView();
        }

        public virtual void UnRegisterCore()
        {
            freeChestPanel.UnRegisterCore();
            crownChestPanel.UnRegisterCore();

            SignalRegistry<ChestInventory>.Get<ChestInventoryUpdatedSignal>().RemoveListener(OnChestInventoryUpdated);
        }

        public virtual void InitializeViewFromCore()
        {
            SetVisible(false);
            // The view stays hidden until the reply reaches OnChestInventoryUpdated.
            SignalRegistry.Get<GetChestInventoryDataSignal>().Dispatch();
        }

        #endregion LifeCycle

        #region UpdateView

        private void OnChestInventoryUpdated(ChestInventory chestInventory)
        {
            var isChestContentUnlocked = ServiceRegistry.Get<ContentGateService>().IsContentUnlocked(ContentGateTypes.PlayerChestSlots);
            SetVisible(isChestContentUnlocked);

            // The slots panel is updated even while hidden, so it already holds current data when
            // the gate unlocks.
            chestSlotsPanelController.UpdateData(chestInventory);
        }

        #endregion UpdateView

        #region SetVisible

        /// <summary>
        /// Cascades the flag so the three child panels follow the controller's visibility.
        /// </summary>
        public override void SetVisible(bool visible)
        {
            base.SetVisible(visible);

            freeChestPanel.SetVisible(visible);
            crownChestPanel.SetVisible(visible);
            chestSlotsPanelController.SetVisible(visible);
        }

        #endregion SetVisible
    }
}
