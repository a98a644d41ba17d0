/*
 * Panel for the free chest inventory. It shows one icon per inventory slot, filled or empty,
 * together with either a collect button or a cooldown timer. It refreshes on
 * FreeChestInventoryUpdatedSignal. Collecting opens ChestOpeningAnimationDialog, whose callback
 * dispatches CollectFreeChestSignal.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop.RewardInbox.Chests;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Models;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox
{
    public class FreeChestPanelController : BaseChestPanelController
    {
        private Image[] chestImages;
        private Image chestImageForAnimation;
        private FreeChestInventory freeChestInventory;

        public FreeChestPanelController()
        {

        }

        protected override void Awake()
        {
            base.Awake();

            // Set array length based on model.
            var chestModel = ModelRegistry.Get<ChestModel>();
            // Capacity is read once, so the number of icons stays fixed for the panel's lifetime.
            // The icons are found by the names ChestImage1 to ChestImageN.
            var capacity = chestModel.FreeChestInventory.Capacity;
            chestImages = new Image[capacity];

            for (uint i = 0; i < capacity; i++)
            {
                chestImages[i] = GetUIComponent<Image>(string.Concat("ChestImage", (i + 1)));
            }

            // The first icon is always the animation's starting point, whichever chest is
            // collected.
            chestImageForAnimation = chestImages[0];
        }

        public override void RegisterCore()
        {
            base.RegisterCore();
            SignalRegistry<FreeChestInventory>.Get<FreeChestInventoryUpdatedSignal>().AddListener(UpdateData);
        }

        public override void UnRegisterCore()
        {
            base.UnRegisterCore();
            SignalRegistry<FreeChestInventory>.Get<FreeChestInventoryUpdatedSignal>().RemoveListener(UpdateData);
        }

        public void UpdateData(FreeChestInventory freeChestInventory)
        {
            this.freeChestInventory = freeChestInventory;

            base.UpdateData();

            // Filled icons come first. For example, capacity 3 with 1 free slot gives 2 enabled
            // chests: icons 0 and 1 show the common chest and icon 2 the empty slot.
            var enabledChests = chestImages.Length - freeChestInventory.FreeSlots;

            for (var i = enabledChests; i < chestImages.Length; i++)
            {
                chestImages[i].sprite = AssetsDatabase.ChestSpriteProvider.GetEmptySlotIcon();
            }

            for (var i = 0; i < enabledChests; i++)
            {
                chestImages[i].sprite = AssetsDatabase.ChestSpriteProvider.GetChestIcon(ChestRarities.Common);
            }

            // Exactly one of the collect button and the cooldown is shown, depending on whether
            // any chest can be opened.
            collectButton.SetVisible(freeChestInventory.OpenableChestCount > 0);
            cooldownContainer.SetVisible(freeChestInventory.OpenableChestCount == 0);
        }

        protected override void UpdateTimerLabel()
        {
            base.UpdateTimerLabel();

            if (freeChestInventory.OpenableChestCount == 0)
            {
                cooldownContainer.SetSeconds(freeChestInventory.FreeChestCooldown);
            }
        }

        protected override void OnPressedCollect()
        {
            // With a null chest the dialog skips its hard-currency check, so the open effect
            // always plays before OnCollectChest runs.
            var context = new ChestOpeningAnimationContext(null, chestImageForAnimation, ChestRarities.Common, OnCollectChest);
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.ChestOpeningAnimation, context);
        }

        protected override void OnCollectChest()
        {
            SignalRegistry.Get<CollectFreeChestSignal>().Dispatch();
        }
    }
}
