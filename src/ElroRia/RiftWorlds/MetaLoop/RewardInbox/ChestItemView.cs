/*
 * Shows one chest slot. It keeps the ChestEntity from the slot and, on each update, sets the
 * button text, sprite, open-now tag, rarity icon and unlock timer according to the chest state.
 * Pressing the button asks to start unlocking a not-started chest. In any other state it opens the
 * chest-opening animation popup, whose collect action pays with hard currency if the chest is
 * still unlocking and collects for free otherwise.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Helper;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop.RewardInbox.Chests;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Entities;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Models;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;
using static ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider.AssetsDatabase;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox
{
    // ReSharper disable once InconsistentNaming
    public class ChestItemView : BaseChestSlotView
    {
        /// <summary>
        /// Assigned in the Unity Inspector; the default sprite is used for not-started and
        /// in-progress chests, the open sprite for every other state.
        /// </summary>
        [SerializeField]
        private Sprite defaultButtonSprite;

        [SerializeField]
        private Sprite openButtonSprite;

        protected BaseButton unlockButton;
        protected Image chestIcon;
        protected Image unlockTimeImage;
        protected BaseLabel unlockTimeLabel;
        protected BaseLabel unlockButtonLabel;
        protected Image unlockButtonImage;
        protected Image openNowImage;

        private ChestEntity chest;
        /// <summary>
        /// Base tint for the timer label; since Color is a struct, UpdateTimerLabel lowers alpha on
        /// a copy and leaves this shared value unchanged.
        /// </summary>
        private static readonly Color unlockLabelColor = new Color(1f, 0.82f, 0.44f, 0.91f);

        protected override void Awake()
        {
            base.Awake();

            unlockButton = GetUIComponent<BaseButton>("UnlockButton");
            chestIcon = GetUIComponent<Image>("ChestImage");
            unlockTimeLabel = GetUIComponent<BaseLabel>("UnlockTimeLabel");
            unlockButtonLabel = GetUIComponent<BaseLabel>("UnlockButton/Text");
            unlockButtonImage = GetUIComponent<Image>("UnlockButton");
            unlockTimeImage = GetUIComponent<Image>("Clock");
            openNowImage = GetUIComponent<Image>("OpenNowTag");
        }

        public override void UpdateView(SlotVO<ChestEntity> slot)
        {
            chest = slot.Item;
            UpdateView();
        }

        private void UpdateView()
        {
            UpdateUnlockButton();
            UpdateTimerLabel();

            // Clearing before adding stops repeated updates from stacking OnPressedUnlock
            // handlers.
            unlockButton.RemoveAllPressedListeners();
            unlockButton.AddPressedListener(OnPressedUnlock);
        }

        private void UpdateUnlockButton()
        {
            // Not started: the label shows the locked text while another chest in the inventory is
            // unlocking, and the unlock text otherwise.
            if (chest.State == ChestStates.NotStarted)
            {
                var model = ModelRegistry.Get<ChestModel>();
                if (model.ChestInventory.IsUnlockingChest)
                {
                    unlockButtonLabel.SetLabel("chests_button_locked");
                }
                else
                {
                    unlockButtonLabel.SetLabel("chests_button_unlock");
                }

                unlockButtonImage.sprite = defaultButtonSprite;
                openNowImage.gameObject.SetActive(false);
            }
            else if (chest.State == ChestStates.InProgress)
            {
                // In progress: the button offers opening now for the chest's unlock cost, and the
                // open-now tag is shown.
                var unlockCosts = chest.UnlockCost;
                unlockButtonLabel.SetLabel("chests_button_open_now", GameDataStringsHelper.GetCostString(unlockCosts));
                unlockButtonImage.sprite = defaultButtonSprite;
                openNowImage.gameObject.SetActive(true);
            }
            else
            {
                // Any other state is treated as ready to open, with the open text and the open
                // sprite.
                unlockButtonLabel.SetLabel("chests_button_open");
                unlockButtonImage.sprite = openButtonSprite;
                openNowImage.gameObject.SetActive(false);
            }

            chestIcon.sprite = ChestSpriteProvider.GetChestIcon(chest.Rarity);
        }

        private void UpdateTimerLabel()
        {
            var labelColor = unlockLabelColor;

            // The label is made visible first and hidden again only in the last branch.
            unlockTimeLabel.SetVisible(true);
            // The clock icon appears only while the chest is unlocking.
            unlockTimeImage.gameObject.SetActive(chest.State == ChestStates.InProgress);
            chestIcon.color = Color.white;

            // Not started: shows the full unlock duration, fades the label alpha from 0.91 to 0.43
            // and the icon to 0.68.
            if (chest.State == ChestStates.NotStarted)
            {
                unlockTimeLabel.SetLabel(ServiceRegistry.Get<TimeService>().FormatDuration(chest.UnlockDuration));
                labelColor.a = 0.43f;
                chestIcon.color = new Color(1f, 1f, 1f, 0.68f);
            }
            else if (chest.State == ChestStates.InProgress)
            {
                // In progress: shows the time still remaining.
                unlockTimeLabel.SetLabel(ServiceRegistry.Get<TimeService>()
                    .FormatDuration(chest.RemainingUnlockDuration));
            }
            else
            {
                unlockTimeLabel.SetVisible(false);
            }

            unlockTimeLabel.SetColor(labelColor);
        }

        private void OnPressedUnlock()
        {
            // A not-started chest only gets an unlock request by id; any other state goes through
            // the opening animation.
            if (chest.State == ChestStates.NotStarted)
            {
                SignalRegistry<int>.Get<UnlockChestSignal>().Dispatch(chest.Id);
            }
            else
            {
                var animationContext = new ChestOpeningAnimationContext(chest, chestIcon, chest.Rarity, OnCollectChest);

                SignalRegistry<PopupNames, RiftWorldsClient.UICommunication.WindowManager.TransitionContext>.Get<OpenPopupSignal>()
                    .Dispatch(PopupNames.OpenChestAnimationPopup, animationContext);
            }
        }

        private void OnCollectChest()
        {
            // The state is read when the action runs: a chest still unlocking is collected by
            // paying its hard currency price, any other chest is collected for free.
            if (chest.State == ChestStates.InProgress)
            {
                var hardCurrencyPrice = chest.HardCurrencyUnlockPrice;
                SignalRegistry<int, int>.Get<CollectChestWithHardCurrencySignal>().Dispatch(chest.Id, hardCurrencyPrice);
            }
            else
            {
                SignalRegistry<int>.Get<CollectChestSignal>().Dispatch(chest.Id);
            }
        }
    }
}
