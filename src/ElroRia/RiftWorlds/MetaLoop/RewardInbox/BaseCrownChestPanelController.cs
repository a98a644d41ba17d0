/*
 * Drives the crown chest panel from a CrownChestInventory. Once RegisterCore subscribes to the
 * inventory-updated signal, each update stores the inventory and refreshes the cooldown timer and
 * progress bar. It also picks the counter text and chest tint, and shows the collect button only
 * when the chest is available. Pressing collect opens the chest-opening animation popup, which
 * carries OnCollectChest as its collect action; that action dispatches the collect signal.
 * RegisterCore and UnRegisterCore must be paired so the tooltip and the signal listener are
 * removed again.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Groups;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop.Common.Tooltips.Elements;
using ElroRia.RiftWorlds.MetaLoop.RewardInbox.Chests;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Models;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Localization.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using static ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider.AssetsDatabase;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox
{
    // ReSharper disable once InconsistentNaming
    public class BaseCrownChestPanelController : BaseChestPanelController
    {
        private Image chestImage;
        protected BaseButton chestButton;
        private BaseLabel counterLabel;
        protected BaseProgressBar progressBar;

        /// <summary>
        /// Set by SetCrownChestInventory and null until the first inventory update;
        /// UpdateTimerLabel and the progress bar methods read it.
        /// </summary>
        protected CrownChestInventory crownChestInventory;

        private TapAndHoldTooltipGroup<LocalizableText> chestTooltip;
        private TextTooltipElement tooltipElement;

        #region LifeCycle

        protected override void Awake()
        {
            base.Awake();

            chestImage = GetUIComponent<Image>("Image");
            chestButton = GetUIComponent<BaseButton>("Button");
            counterLabel = GetUIComponent<BaseLabel>("CounterLabel");
            progressBar = GetUIComponent<BaseProgressBar>("ProgressBar");

            // Medium text tooltip prefab, positioned above the element it belongs to.
            var tooltipConfigVo = new TooltipConfigVO
            {
                PrefabPath = "Prefabs/Tooltips/MediumTextTooltip",
                PositionRule = TooltipPositionRules.RelativeToElement,
                AnchoredLocation = TooltipLocations.Above
            };
            chestTooltip = new TapAndHoldTooltipGroup<LocalizableText>(tooltipConfigVo, false);

            // The tooltip element sits on the chest button; its text is filled in on every
            // UpdateData call.
            tooltipElement = chestButton.GetComponent<TextTooltipElement>();

            chestTooltip.AddElement(tooltipElement);
        }

        public override void RegisterCore()
        {
            base.RegisterCore();

            chestTooltip.Register();

            // The UpdateData overload that takes the inventory matches this signal, so every
            // inventory change redraws the panel.
            SignalRegistry<CrownChestInventory>.Get<CrownChestInventoryUpdatedSignal>().AddListener(UpdateData);
        }

        public override void UnRegisterCore()
        {
            base.UnRegisterCore();

            chestTooltip.UnRegister();

            SignalRegistry<CrownChestInventory>.Get<CrownChestInventoryUpdatedSignal>().RemoveListener(UpdateData);
        }

        #endregion LifeCycle

        #region UpdateView

        public virtual void UpdateData(CrownChestInventory crownChestInventory)
        {
            // The field must be set before UpdateData(), because the timer path reads the cooldown
            // state from the field and not from this parameter, which shadows it.
            SetCrownChestInventory(crownChestInventory);
            UpdateData();

            // The crown chest is always drawn with the Epic rarity icon.
            chestImage.sprite = ChestSpriteProvider.GetChestIcon(ChestRarities.Epic);

            // On cooldown the counter shows a fixed cooldown text and the icon drops to about 35%
            // opacity; otherwise the counter shows points against the requirement at full opacity.
            if (crownChestInventory.IsCrownChestOnCooldown)
            {
                counterLabel.SetLabel("chests_label_crown_chest_cooldown_running");
                chestImage.color = new Color(1f, 1f, 1f, 0.353f);
            }
            else
            {
                counterLabel.SetLabel("chests_label_crown_chest", crownChestInventory.CrownPoints, crownChestInventory.RequiredCrownPoints.ToString());
                chestImage.color = new Color(1f, 1f, 1f, 1f);
            }

            collectButton.SetVisible(crownChestInventory.IsCrownChestAvailable);

            SetProgressBarVisibility();
            UpdateProgressBar(crownChestInventory.CrownPoints);

            tooltipElement = chestButton.GetComponent<TextTooltipElement>();
            // Rebuilt on each update so the tooltip follows any change in RequiredCrownPoints.
            tooltipElement.TooltipContext = new LocalizableText("chests_tooltip_crown_chest", crownChestInventory.RequiredCrownPoints.ToString());
        }

        protected virtual void SetCrownChestInventory(CrownChestInventory crownChestInventory)
        {
            this.crownChestInventory = crownChestInventory;
        }

        protected override void UpdateTimerLabel()
        {
            base.UpdateTimerLabel();

            SetProgressBarVisibility();

            // The container is shown only while the chest is on cooldown, and it receives the
            // remaining seconds only then.
            cooldownContainer.SetVisible(crownChestInventory.IsCrownChestOnCooldown);

            if (crownChestInventory.IsCrownChestOnCooldown)
            {
                cooldownContainer.SetSeconds(crownChestInventory.CrownChestCooldown);
            }
        }

        #endregion UpdateView

        #region CallbacksFromUI

        protected override void OnPressedCollect()
        {
            // The crown chest has no ChestEntity, so null is passed; the popup gets the panel
            // image, Epic rarity, and OnCollectChest to run as its collect action.
            var animationContext = new ChestOpeningAnimationContext(null, chestImage, ChestRarities.Epic, OnCollectChest);

            SignalRegistry<PopupNames, RiftWorldsClient.UICommunication.WindowManager.TransitionContext>.Get<OpenPopupSignal>()
                .Dispatch(PopupNames.OpenChestAnimationPopup, animationContext);
        }

        #endregion CallbacksFromUI

        #region Callbacks

        protected override void OnCollectChest()
        {
            // Dispatched without an id: the crown chest is identified by the signal type alone.
            SignalRegistry.Get<CollectCrownChestSignal>().Dispatch();
        }

        #endregion Callbacks

        #region ProgressBar

        protected void SetProgressBarVisibility()
        {
            progressBar.SetVisible(ProgressBarVisible());
        }

        /// <summary>
        /// The bar is shown only while points are still being gathered, meaning the chest is
        /// neither on cooldown nor available.
        /// </summary>
        protected virtual bool ProgressBarVisible()
        {
            return !crownChestInventory.IsCrownChestOnCooldown &&
                   !crownChestInventory.IsCrownChestAvailable;
        }

        protected virtual void UpdateProgressBar(int crownPoints)
        {
            // The float cast prevents integer division: 30 of 100 points gives 0.3 and the label
            // "30/100", while integer division would give 0.
            progressBar.Progress = crownPoints / (float) crownChestInventory.RequiredCrownPoints;
            progressBar.SetLabel(string.Format("{0}/{1}", crownPoints, crownChestInventory.RequiredCrownPoints));
        }

        #endregion ProgressBar
    }
}
