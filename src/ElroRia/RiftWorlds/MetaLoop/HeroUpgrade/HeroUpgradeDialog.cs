/*
 * Runs the hero upgrade screen. It adds the title, currency and back-button bars, wires three
 * child controllers (slots, hero collection and upgrade info) and the sorting buttons, and keeps
 * the children in step with hero progression signals. When the context changes, it clears the food
 * heroes, dispatches the chosen hero id as the hero to upgrade and refreshes all three children.
 * Every HeroUpgradeStateChangedSignal refreshes the same three children, and HeroUpgradedSignal
 * plays a sound. The sorting buttons change HeroSortService, then redraw the sort label, the arrow
 * and the collection grid.
 */
using ElroRia.RiftWorlds.Audio;
using ElroRia.RiftWorlds.Audio.Managers;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.MetaLoop.WM;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Services;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Helper;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Helpers.Context;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
    public class HeroUpgradeDialog : BaseDialog
    {
        private HeroUpgradeHeroCollectionController heroCollection;
        private HeroUpgradeInfoController upgradeInfoController;
        private HeroUpgradeSlotController heroSlotsController;
        private BaseLabel sortingLabelText;
        private BaseButton sortingButton;
        private BaseButton sortingDirectionButton;
        private Image sortingArrow;

        protected override void ConfigureSharedComponents()
        {

            base.ConfigureSharedComponents();

            // The components are added before they are configured, since GetSharedComponent
            // fetches the instances added here.
            AddSharedComponent(DialogComponentTypes.TitleBar, true);
            AddSharedComponent(DialogComponentTypes.CurrencyBar, true);
            AddSharedComponent(DialogComponentTypes.BackButton, true);

			GetSharedComponent<TitleBar>(DialogComponentTypes.TitleBar).Configure("heroupgrade_title", TitleIcons.Hero);
			GetSharedComponent<CurrencyBarController>(DialogComponentTypes.CurrencyBar).Configure(CurrencyBars.SCShort);
        }
        protected override void SetupDialog()
        {
            base.SetupDialog();

            // The paths are relative to the dialog, and the info controller sits under SlotBox.
            // Each child's Setup runs only after all lookups, and each child looks up its own
            // sub-components.
            heroSlotsController = GetUIComponent<HeroUpgradeSlotController>("UICanvas/SlotBox");
            heroCollection = GetUIComponent<HeroUpgradeHeroCollectionController>("UICanvas/HeroCollection");
            upgradeInfoController = GetUIComponent<HeroUpgradeInfoController>("UICanvas/SlotBox/InfoController");
            sortingButton = GetUIComponent<BaseButton>("UICanvas/HeroCollection/HeroCollectionGrid/SortingButton");
            sortingDirectionButton = GetUIComponent<BaseButton>("UICanvas/HeroCollection/HeroCollectionGrid/SortingButtonDirection");
            sortingArrow = GetUIComponent<Image>("UICanvas/HeroCollection/HeroCollectionGrid/SortingButtonDirection/SortingArrow");
            sortingLabelText = GetUIComponent<BaseLabel>("UICanvas/HeroCollection/HeroCollectionGrid/SortingButton/SortingLabelText");

            heroSlotsController.Setup();
            heroCollection.Setup();
            upgradeInfoController.Setup();
        }

        protected override void RegisterCore()
        {
            base.RegisterCore();

            // Signal listeners belong to the core phase; UnRegisterCore removes exactly these two
            // handlers.
            SignalRegistry.Get<HeroUpgradeStateChangedSignal>().AddListener(OnStateUpdate);
            SignalRegistry.Get<HeroUpgradedSignal>().AddListener(OnHeroUpgraded);
        }
        protected override void UnRegisterCore()
        {
            base.UnRegisterCore();

            SignalRegistry.Get<HeroUpgradeStateChangedSignal>().RemoveListener(OnStateUpdate);
            SignalRegistry.Get<HeroUpgradedSignal>().RemoveListener(OnHeroUpgraded);
        }

        protected override void RegisterView()
        {
            base.RegisterView();

            sortingButton.AddPressedListener(OnSortingModePressed);
            sortingDirectionButton.AddPressedListener(OnSortingDirectionPressed);

            // Each child adds its own listeners; UnRegisterView mirrors this for every child.
            heroSlotsController.RegisterView();
            heroCollection.RegisterView();
            upgradeInfoController.RegisterView();
        }

        protected override void UnRegisterView()
        {
            base.UnRegisterView();

            // RemoveAllPressedListeners clears every listener on these buttons, not only the two
            // added in RegisterView.
            sortingButton.RemoveAllPressedListeners();
            sortingDirectionButton.RemoveAllPressedListeners();

            heroSlotsController.UnRegisterView();
            heroCollection.UnRegisterView();
            upgradeInfoController.UnRegisterView();
        }

        protected override void InitializeViewFromCore()
        {
            base.InitializeViewFromCore();

            SetUserInteractionEnabled(true);

            // Draws the sort label and arrow from the service state before the grid is filled with
            // the same sort mode.
            RefreshSortMode();
            heroCollection.UpdateAvailableHeroesGridData();
        }

        protected override void OnContextChanged()
        {
            base.OnContextChanged();

            // The context carries the id of the hero to upgrade.
            HeroContext context = GetContext<HeroContext>();

            // Food heroes are cleared before the new upgrade hero is set, so no food heroes from
            // earlier remain. OnStateUpdate then redraws from the updated model.
            SignalRegistry.Get<ClearFoodHeroesSignal>().Dispatch();
            SignalRegistry<long>.Get<SetUpgradeHeroSignal>().Dispatch(context.HeroId);

            OnStateUpdate();
        }

        /// <summary>
        /// Called both by the state-changed signal and directly after a context change; refreshes
        /// the grid, the slots and the info panel in that order.
        /// </summary>
        private void OnStateUpdate()
        {
            heroCollection.UpdateAvailableHeroesGridData();
            heroSlotsController.UpdateSlotHeroes();
            upgradeInfoController.UpdateData();
        }

        private void OnHeroUpgraded()
        {
            UIAudioManager.Instance.PlaySound(UISounds.HeroUpgraded);
        }

        /// <summary>
        /// The sort mode and direction live in HeroSortService; this dialog changes them and then
        /// reads them back in RefreshSortMode.
        /// </summary>
        private void OnSortingDirectionPressed()
        {
            ServiceRegistry.Get<HeroSortService>().SwitchSortingDirection();

            RefreshSortMode();
            heroCollection.UpdateAvailableHeroesGridData();
        }

        private void OnSortingModePressed()
        {
            GotoNextSortingModeItem();

            RefreshSortMode();
            heroCollection.UpdateAvailableHeroesGridData();
        }
        private void GotoNextSortingModeItem()
        {
            // Which mode comes next is decided by HeroSortService.
            ServiceRegistry.Get<HeroSortService>().SetNextSortMode();
        }

        private void RefreshSortMode()
        {
            sortingLabelText.SetLabel(ServiceRegistry.Get<HeroSortService>().GetLocaKeyForCurrentSortMode());
            // When the order is descending, a Y scale of -1 flips the arrow; when ascending, it
            // keeps its normal scale.
            sortingArrow.rectTransform.localScale = ServiceRegistry.Get<HeroSortService>().IsAscending ? new Vector3(1, 1, 1) : new Vector3(1, -1, 1);
        }
    }
}
