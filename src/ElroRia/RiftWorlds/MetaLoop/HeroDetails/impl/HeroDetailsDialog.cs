/*
 * Hosts the hero details screen, with a stats view and a runes view for one hero and a selector
 * that cycles through a list of hero ids. When its context changes, it resolves the hero from the
 * HeroContext, or from defaults with a warning, and pushes that hero to every IHeroProcessor child
 * collected during setup. It then switches to the requested tab state. Rune equip, unequip and
 * power-up responses arrive as signals; the handlers hide popups, play sounds, refresh the rune
 * panel or push the same hero again so all processors recompute. The component fields are looked
 * up in SetupDialog and used by every other method.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Runes.RunesControllers;
using ElroRia.RiftWorlds.Assets.Scripts.UI.impl;
using ElroRia.RiftWorlds.Audio;
using ElroRia.RiftWorlds.Audio.Managers;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;
using ElroRia.RiftWorlds.GeneralUtilities.Filtering;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents;
using ElroRia.RiftWorlds.MetaLoop.Common.Helper;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;
using ElroRia.RiftWorlds.MetaLoop.WM;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.impl
{
    using RiftWorldsClient.Hero.VOs;
    using RiftWorldsClient.RuneSystem.Model.Filtering;

    public class HeroDetailsDialog : BaseDialog
    {
        private PlayerRuneInventoryPanel playerRuneInventoryPanel;
        private RuneInfoPopupDialog playerInventoryRunePopup;
        private RuneInfoPopupDialog heroInventoryRunePopup;
        private HeroDetailsTabControl detailsTabControl;
        private HeroCollectionCycleSelector selector;
        private HeroRuneInventoryPanel heroRuneInventoryPanel;
        private BaseButton heroUpgradeButton;

        private GameObject heroStatsContextContainer;
        private GameObject runesContextContainer;

        /// <summary>
        /// Every IHeroProcessor under this dialog, inactive ones included; it is gathered once in
        /// SetupDialog, and SetHero walks it.
        /// </summary>
        private IHeroProcessor[] heroProcessorComponents;

        /// <summary>
        /// Hero shown now; the equip and unequip handlers push it again, and the upgrade and
        /// hero-rune handlers read its Id.
        /// </summary>
        private HeroVO currentHero;

        public override void Close()
        {
            // reset display of details for next dialog open.
            detailsTabControl.SelectTab(HeroDetailsState.HeroDetails);
            base.Close();
        }

        protected override void OnContextChanged()
        {
            HeroContext heroContext = GetContext<HeroContext>();
            long currentHeroId;
            HeroDetailsState heroDetailsState;
            IReadyOnlyList<long> heroCollection;

            if (heroContext != null)
            {
                currentHeroId = heroContext.HeroId;
                heroDetailsState = heroContext.HeroDetailsState;
                heroCollection = heroContext.HeroCollection;
            }
            else
            {
                // if no context is found, initialize with default state
                Log.Warning(LogCategory.MetaLoop, "[HeroDetailsDialog] No context found! Initializing with default state!");
                // With no context the id is -1; if no hero is found for it, the ?? fallback below
                // picks the first available hero.
                currentHeroId = -1;
                heroCollection = new long[0].ToReadOnly();
                heroDetailsState = HeroDetailsState.HeroDetails;
            }

            var heroService = ServiceRegistry.Get<HeroService>();
            // A missing or stale id therefore falls back to the first available hero instead of
            // being treated as an error here.
            var hero = heroService.GetCurrentPlayerHero(currentHeroId) ?? heroService.GetFirstAvailableHero();
            SetHero(hero);

            // The tab is reset to HeroDetails first, and SetState below then moves to the
            // requested state, reselecting the matching tab only if it differs.
            detailsTabControl.SelectTab(HeroDetailsState.HeroDetails);
            // The selector gets the whole id list plus the current id; picking another id later
            // raises OnElementSelected, which is handled by OnHeroChanged.
            selector.SetData(heroCollection, currentHeroId);

            SetState(heroDetailsState);
        }

        protected override void SetupDialog()
        {
            base.SetupDialog();
            // SetHero iterates the processor array, so the array must be filled before any hero is
            // pushed.
            GatherHeroProcessors();
            playerRuneInventoryPanel = GetUIComponent<PlayerRuneInventoryPanel>("UICanvas/PanelContainer/TabPanels/PlayerRuneInventoryPanel");
            heroRuneInventoryPanel =
                GetUIComponent<HeroRuneInventoryPanel>("UICanvas/HeroContextContainer/DefaultContextContainer/HeroRuneInventory");

            playerInventoryRunePopup = GetUIComponent<RuneInfoPopupDialog>("UICanvas/HeroContextContainer/RuneContextContainer/PlayerInventoryRunePopUp");
            heroInventoryRunePopup = GetUIComponent<RuneInfoPopupDialog>("UICanvas/HeroContextContainer/RuneContextContainer/HeroInventoryRunePopUp");

            detailsTabControl = GetUIComponent<HeroDetailsTabControl>("UICanvas/PanelContainer");

            selector = GetUIComponent<HeroCollectionCycleSelector>("UICanvas/HeroContextContainer/DefaultContextContainer/HeroSelector");

            heroStatsContextContainer = GetGameObject("UICanvas/HeroContextContainer/HeroDetailsContextContainer");
            runesContextContainer = GetGameObject("UICanvas/HeroContextContainer/RuneContextContainer");

            heroUpgradeButton = GetUIComponent<BaseButton>("UICanvas/HeroContextContainer/HeroDetailsContextContainer/UpgradeContainer/UpgradeButton");
        }

        protected override void RegisterView()
        {
            base.RegisterView();
            detailsTabControl.AddTabSelectedListener(OnDetailsTabSelected);
            playerRuneInventoryPanel.OnRuneSelected += OnRuneSelected;

            selector.OnElementSelected += OnHeroChanged;
            heroUpgradeButton.AddPressedListener(OnUpgradeHero);

            // Both popups start hidden; SetState and the rune signal handlers toggle them later.
            playerInventoryRunePopup.Hide();
            heroRuneInventoryPanel.OnRuneSlotSelected += OnHeroRuneSelected;

            playerInventoryRunePopup.SetVisible(false);
            heroInventoryRunePopup.SetVisible(false);
        }

        protected override void RegisterCore()
        {
            base.RegisterCore();
            // Core signals are registered apart from view events, and UnRegisterCore removes the
            // same three handlers.
            SignalRegistry<bool, RuneVO>.Get<RunePowerupResponseSignal>().AddListener(OnRuneUpgraded);
            SignalRegistry<RuneVO>.Get<RuneEquipResponseSignal>().AddListener(OnRuneEquippedSuccess);
            SignalRegistry<RuneVO>.Get<RuneUnequipResponseSignal>().AddListener(OnRuneUnequippedSuccess);
        }

        protected override void UnRegisterCore()
        {
            base.UnRegisterCore();
            SignalRegistry<bool, RuneVO>.Get<RunePowerupResponseSignal>().RemoveListener(OnRuneUpgraded);
            SignalRegistry<RuneVO>.Get<RuneEquipResponseSignal>().RemoveListener(OnRuneEquippedSuccess);
            SignalRegistry<RuneVO>.Get<RuneUnequipResponseSignal>().RemoveListener(OnRuneUnequippedSuccess);
        }

        private void OnRuneUpgraded(bool success, RuneVO rune)
        {
            if (success)
            {
                // Only a successful power-up refreshes the hero rune panel; a failed response
                // changes nothing here.
                heroRuneInventoryPanel.RefreshView();
            }
        }

        /// <summary>
        /// Selecting a hero slot switches to the runes view. A filled slot opens that rune's popup.
        /// An empty slot fills the player inventory panel with only the player's runes of that
        /// shape, so the offered runes fit the slot.
        /// </summary>
        private void OnHeroRuneSelected(RuneTypes runeShapeType)
        {
            SetState(HeroDetailsState.Runes);
            var runeOnHero = heroRuneInventoryPanel.GetRune(runeShapeType);
            if (runeOnHero != null)
            {
                heroInventoryRunePopup.Show(runeOnHero, currentHero.Id, true);
            }
            else
            {
                // The list carries a shape filter, and GetRunes is handed the list to fill before
                // it is shown.
                var playerRunes = new FilteredList<RuneVO>();
                playerRunes.Filter.AddFilter(new RuneShapeFilter(runeShapeType));
                ServiceRegistry.Get<RuneService>().GetRunes(playerRunes);
                playerRuneInventoryPanel.ShowRuneCollection(playerRunes);
            }
        }

        private void OnUpgradeHero()
        {
            // A fresh HeroContext carrying only the current hero's id is passed, and the helper
            // decides whether the upgrade screen opens.
            HeroUpgradeHelper.GotoHeroUpgradeIfUpgradeUnlocked(new HeroContext(currentHero.Id));
        }

        private void OnDetailsTabSelected(HeroDetailsState state)
        {
            SetState(state);
        }

        /// <summary>
        /// The Runes state shows the rune context and always enables the hero rune panel. Any other
        /// state shows stats and enables the panel only when HeroDetails content is unlocked. It
        /// also clears the rune selection and hides both popups, so nothing from the runes view
        /// lingers.
        /// </summary>
        public void SetState(HeroDetailsState state)
        {
            if (state == HeroDetailsState.Runes)
            {
                runesContextContainer.SetActive(true);
                heroStatsContextContainer.SetActive(false);
                heroRuneInventoryPanel.SetInteractionEnabled(true);
            }
            else
            {
                var unlocked = ServiceRegistry.Get<ContentGateService>().IsContentUnlocked(ContentGateTypes.HeroDetails);
                heroRuneInventoryPanel.SetInteractionEnabled(unlocked, unlocked);
                runesContextContainer.SetActive(false);
                heroStatsContextContainer.SetActive(true);
                heroRuneInventoryPanel.SetInteractionEnabled(unlocked, false);

                heroRuneInventoryPanel.ClearSelection();
                playerInventoryRunePopup.SetVisible(false);
                heroInventoryRunePopup.SetVisible(false);
            }

            // This check avoids reselecting a tab that is already selected, for example when the
            // state came from the tab control itself through OnDetailsTabSelected.
            if (detailsTabControl.SelectedId != state)
            {
                detailsTabControl.SelectTab(state, false);
            }
            
            // Notification tags are refreshed on every state change, whichever branch ran.
            detailsTabControl.UpdateNotificationTags();            
        }

        protected override void UnRegisterView()
        {
            base.UnRegisterView();
            playerRuneInventoryPanel.OnRuneSelected -= OnRuneSelected;
            selector.OnElementSelected -= OnHeroChanged;
            heroUpgradeButton.RemovePressedListener(OnUpgradeHero);
            heroRuneInventoryPanel.OnRuneSlotSelected -= OnHeroRuneSelected;
        }

        protected override void ConfigureSharedComponents()
        {
            base.ConfigureSharedComponents();
            // Each shared component is added before it is fetched and configured below.
            AddSharedComponent(DialogComponentTypes.TitleBar, true);
            AddSharedComponent(DialogComponentTypes.CurrencyBar, true);
            AddSharedComponent(DialogComponentTypes.BackButton, true);
            GetSharedComponent<TitleBar>(DialogComponentTypes.TitleBar).Configure("herodetails_title", TitleIcons.Hero);
            GetSharedComponent<CurrencyBarController>(DialogComponentTypes.CurrencyBar).Configure(CurrencyBars.SCShort, true);
        }

        private void SetHero(HeroVO hero)
        {
            currentHero = hero;

            // Each processor receives the same hero; a null hero is passed on unchanged.
            for (int i = 0; i < heroProcessorComponents.Length; i++)
            {
                var component = heroProcessorComponents[i];
                component.SetHero(hero);
            }
        }

        private void OnRuneSelected(RuneVO rune)
        {
            playerInventoryRunePopup.Show(rune);
        }

        private void OnHeroChanged(long heroId)
        {
            // The looked-up hero replaces the current one for all processors.
            var hero = ServiceRegistry.Get<HeroService>().GetCurrentPlayerHero(heroId);
            SetHero(hero);
        }

        private void OnRuneEquippedSuccess(RuneVO rune)
        {
            UIAudioManager.Instance.PlaySound(UISounds.RuneEquipped);
            playerInventoryRunePopup.Hide();
            // The slot is picked by casting rune.Type to RuneTypes, so both must use the same
            // values.
            heroRuneInventoryPanel.SelectSlot((RuneTypes) rune.Type);
            // Pushing the same hero again lets each processor recompute from the updated
            // equipment.
            SetHero(currentHero);
        }

        private void OnRuneUnequippedSuccess(RuneVO rune)
        {
            UIAudioManager.Instance.PlaySound(UISounds.RuneUnequipped);
            heroInventoryRunePopup.Hide();
            SetHero(currentHero);
        }

        private void GatherHeroProcessors()
        {
            // Passing true includes inactive children, so processors on hidden tabs still receive
            // the hero.
            heroProcessorComponents = GetComponentsInChildren<IHeroProcessor>(true);
        }
    }
}
