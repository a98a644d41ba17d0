/*
 * Builds a team editing dialog with one hero grid per team tab and one grid for the hero
 * collection. All of these grids are linked through a HeroExchangeController, which moves heroes
 * between grids and reports the selected hero. Tab switches and the Details, Runes, Upgrade, Home
 * and Close actions each record a pending next step and then dispatch a commit signal. That step
 * only runs when the commit success signal comes back, so navigation always follows a commit of
 * the team edits. The selected tab and hero are kept in a runtime state so that reopening the
 * dialog can restore them, and sorting of the grids is delegated to HeroSortService.
 */
using System.Collections.Generic;
using Core.Localization;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.BattleSetup;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.TeamSetup;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.GeneralUtilities.Collections;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.Helpers.General;
using ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents;
using ElroRia.RiftWorlds.MetaLoop.Common.Helper;
using ElroRia.RiftWorlds.MetaLoop.TeamSelection;
using ElroRia.RiftWorlds.MetaLoop.WM;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.UI;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.TeamSetup
{
    /// <summary>
    /// Screen for arranging heroes into PvP and battle teams; it defers every navigation until team
    /// changes are committed.
    /// </summary>
    public class TeamSetupDialog : BaseDialog
    {
        /// <summary>
        /// Localization key shown as the leader skill description when the selected leader has no
        /// leader skill configuration.
        /// </summary>
        const string LeaderEmptyLocaKey = "leader_skill_not_available";

        BaseTabControl tabControl;
        BaseLabel heroCollectionTitle;
        BaseButton detailsButton;
        Effect2Button runesButton;
        BaseButton upgradeButton;
        BaseButton sortingButton;
        BaseButton sortingDirectionButton;
        Image sortingArrow;
        BaseLabel sortingLabelText;
        BaseLabel LeaderSkillTitleText;
        BaseLabel LeaderSkillDescriptionText;

        /// <summary>
        /// Links all team grids and the collection grid; it owns the current hero selection and the
        /// active team id.
        /// </summary>
        HeroExchangeController heroExchanger;
        /// <summary>
        /// Responder for the hero collection grid; on a tab update it is told which team's heroes
        /// to exclude.
        /// </summary>
        HeroInventoryResponder heroInventory;
        /// <summary>
        /// Indexed by tab: index 0 holds the PvP team responder and index n holds the responder for
        /// team id n.
        /// </summary>
        HeroTeamResponder[] teamResponders;
        LeaderBGController leaderBgController;

        /// <summary>
        /// Action to run when the next commit succeeds; until a handler sets it, it keeps the enum
        /// default, Close.
        /// </summary>
        NextStepAfterUpdateTeam nextStepAfterUpdateTeam;

        /// <summary>
        /// Pending actions, consumed by OnTeamChangesSuccess.
        /// </summary>
        enum NextStepAfterUpdateTeam
        {
            Close,
            TabUpdate,
            Details,
            Home,
            Upgrade,
            Runes
        }

        /// <summary>
        /// PvP setup shows only the long PvP currency bar, while other types add a title bar and
        /// the short SC bar. Battle setup gets a Home button and other types get a close button.
        /// Both buttons are overridden so they commit first.
        /// </summary>
        protected override void ConfigureSharedComponents()
        {
            base.ConfigureSharedComponents();
            var type = GetTeamSetupType();
            if (type == TeamSetupTypes.PvP)
            {
                AddSharedComponent(DialogComponentTypes.CurrencyBar, true);
                GetSharedComponent<CurrencyBarController>(DialogComponentTypes.CurrencyBar).Configure(CurrencyBars.PvPLong, true);
            }
            else
            {
                AddSharedComponent(DialogComponentTypes.TitleBar, true);
                GetSharedComponent<TitleBar>(DialogComponentTypes.TitleBar).Configure("teamsetup_title", TitleIcons.Hero);
                AddSharedComponent(DialogComponentTypes.CurrencyBar, true);
                GetSharedComponent<CurrencyBarController>(DialogComponentTypes.CurrencyBar).Configure(CurrencyBars.SCShort, true);
            }

            if (type != TeamSetupTypes.Battle)
            {
                AddSharedComponent(DialogComponentTypes.CloseButton, true);
                GetSharedComponent<BackButton>(DialogComponentTypes.CloseButton).SetOverrideAction(OnPressedClose);
            }
            else
            {
                AddSharedComponent(DialogComponentTypes.HomeButton, true);
                GetSharedComponent<HomeButton>(DialogComponentTypes.HomeButton).SetOverrideAction(OnPressedHome);
            }
        }

        protected override void SetupDialog()
        {
            // Created before base.SetupDialog, so the exchanger already exists when the grids are
            // gathered below.
            heroExchanger = new HeroExchangeController();
            base.SetupDialog();

            HeroManagementGridController grid;

            // One extra grid goes at index 0 for the PvP team; e.g. a maximum of 3 player teams
            // gives 4 grids, found under TabPanel1 to TabPanel4.
            var numGrids = GeneralGameUISettings.GetMaxNumberOfPlayerTeams() + 1;
            teamResponders = new HeroTeamResponder[numGrids];
            for (var i = 0; i < numGrids; i++)
            {
                grid = GetUIComponent<HeroManagementGridController>("UICanvas/TeamSelection/TabPanel" + (i + 1) + "/ScrollGridHero");
                // Each team grid is given 9 slots.
                grid.SetSlots(9);
                // Battle tabs use their tab index as team id, so tab 2 edits team 2; only tab 0 is
                // remapped to the PvP team's id.
                var teamId = i;
                if (i == 0)
                {
                    teamId = ServiceRegistry.Get<TeamService>().GetCurrentPlayerPvPTeam().Id;
                }
                grid.SetTeamId(teamId);
                var responder = new HeroTeamResponder(teamId);
                grid.Responder = responder;
                teamResponders[i] = responder;
                heroExchanger.AddGrid(grid);
            }

            // The collection grid is added after the team grids, so the exchanger can move heroes
            // between it and every team.
            grid = GetUIComponent<HeroManagementGridController>("UICanvas/HeroCollection/HeroCollectionGrid");
            heroInventory = new HeroInventoryResponder();
            grid.Responder = heroInventory;
            heroExchanger.AddGrid(grid);

            tabControl = GetUIComponent<BaseTabControl>("UICanvas/TeamSelection");
            heroCollectionTitle = GetUIComponent<BaseLabel>("UICanvas/HeroCollection/HeroCollectionTitleText");
            detailsButton = GetUIComponent<BaseButton>("UICanvas/BottomBar/DetailsButton");
            runesButton = GetUIComponent<Effect2Button>("UICanvas/BottomBar/RunesButton");
            upgradeButton = GetUIComponent<BaseButton>("UICanvas/BottomBar/UpgradeButton");
            sortingButton = GetUIComponent<BaseButton>("UICanvas/HeroCollection/SortingButton");
            sortingDirectionButton = GetUIComponent<BaseButton>("UICanvas/HeroCollection/SortingButtonDirection");
            sortingArrow = GetUIComponent<Image>("UICanvas/HeroCollection/SortingButtonDirection/SortingArrow");
            sortingLabelText = GetUIComponent<BaseLabel>("UICanvas/HeroCollection/SortingButton/SortingLabelText");

            LeaderSkillTitleText = GetUIComponent<BaseLabel>("UICanvas/TeamSelection/LeaderSkillText/LS_title");
            LeaderSkillDescriptionText = GetUIComponent<BaseLabel>("UICanvas/TeamSelection/LeaderSkillText/LS_description");

            leaderBgController = GetUIComponent<LeaderBGController>("UICanvas/TeamSelection/LeaderBackplate");
            // The backplate starts without a leader skill until OnTeamLeaderAssigned reports a
            // leader.
            leaderBgController.LeaderSkillAvailable(false);
        }

        /// <summary>
        /// Service-level listeners: commit results, leader changes and notification tag updates.
        /// </summary>
        protected override void RegisterCore()
        {
            SignalRegistry.Get<CommitTeamChangesSuccessSignal>().AddListener(OnTeamChangesSuccess);
            SignalRegistry<int, long>.Get<TeamLeaderAssignedSignal>().AddListener(OnTeamLeaderAssigned);
            SignalRegistry<Tags, int>.Get<TagValueUpdatedSignal>().AddListener(OnNotificationTagsUpdated);
        }

        protected override void RegisterView()
        {
            detailsButton.AddPressedListener(OnPressedDetails);
            runesButton.AddPressedListener(OnPressedRunes);
            upgradeButton.AddPressedListener(OnUpgradePressed);

            sortingButton.AddPressedListener(OnSortingModePressed);
            sortingDirectionButton.AddPressedListener(OnSortingDirectionPressed);

            tabControl.AddTabSelectedListener(OnSelectTab);
            heroExchanger.Register();
            heroExchanger.OnHeroSelected += OnHeroSelected;
        }

        /// <summary>
        /// Listeners are removed before the final commit, so its success signal can no longer
        /// trigger a pending next step in this dialog.
        /// </summary>
        protected override void UnRegisterCore()
        {
            SignalRegistry.Get<CommitTeamChangesSuccessSignal>().RemoveListener(OnTeamChangesSuccess);
            SignalRegistry<int, long>.Get<TeamLeaderAssignedSignal>().RemoveListener(OnTeamLeaderAssigned);
            SignalRegistry<Tags, int>.Get<TagValueUpdatedSignal>().RemoveListener(OnNotificationTagsUpdated);

            // Commits any remaining team edits when the dialog tears down.
            CommitChangesToServer();
        }

        protected override void UnRegisterView()
        {
            detailsButton.RemoveAllPressedListeners();
            runesButton.RemoveAllPressedListeners();
            upgradeButton.RemoveAllPressedListeners();

            sortingButton.RemoveAllPressedListeners();
            sortingDirectionButton.RemoveAllPressedListeners();

            tabControl.RemoveAllTabSelectedListeners();
            heroExchanger.UnRegister();
            heroExchanger.OnHeroSelected -= OnHeroSelected;
        }

        protected override void InitializeViewFromCore()
        {
            // Tab 0 is the PvP tab; it stays disabled until PvP content is unlocked.
            var enabled = ServiceRegistry.Get<ContentGateService>().IsContentUnlocked(ContentGateTypes.PvP);
            tabControl.GetTabButtons()[0].SetEnabled(enabled);

            // The sort mode is refreshed before ReloadAll so the grids load in the current order,
            // and the tab and hero are chosen only after the grids hold data.
            RefreshSortMode();
            heroExchanger.ReloadAll();
            UpdateHeroCounterLabel();
            SelectTabAndHero();

            LeaderSkillTitleText.SetLabel(Localize.Text("leader_skill_title"));

            // Seeds the rune badge from the current tag value; later changes arrive through
            // OnNotificationTagsUpdated.
            var runeNotificationTagValue = ServiceRegistry.Get<NotificationTagService>().GetValueForTag(Tags.BattleLoop_EquipRune);
            UpdateRuneNotificationTag(runeNotificationTagValue);

            // Interaction is enabled only after the view has been filled.
            SetUserInteractionEnabled(true);
        }

        void OnNotificationTagsUpdated(Tags tag, int value)
        {
            if (tag == Tags.BattleLoop_EquipRune)
            {
                UpdateRuneNotificationTag(value);
            }
        }

        void UpdateRuneNotificationTag(int value)
        {
            // The badge is shown only for positive counts, while the number is passed through
            // unchanged.
            runesButton.SetNotificationTagActive(value > 0);
            runesButton.SetNotificationNumber(value);
        }

        /// <summary>
        /// Picks the starting tab and hero. A valid saved runtime state wins. Without one, non-PvP
        /// setups scan from the first battle tab for a battle team with heroes and select its
        /// leader. PvP setups use tab 0 and the PvP leader. Defaults are the first battle tab and
        /// hero -1, which means none.
        /// </summary>
        void SelectTabAndHero()
        {
            var setupType = GetTeamSetupType();


            var selectedHero = -1L;
            // Resolves to tab 1, the first battle team.
            var selectedTab = GetHeroGridControllerIndex(TeamTypes.Battle, 0);

            if (RuntimeStateExists())
            {
                var state = GetRuntimeState<TeamSetupRuntimeState>();
                if (state.IsValid())
                {
                    selectedTab = state.SelectedTeamTab;
                    selectedHero = state.SelectedHeroId;
                }
            }
            else if (setupType != TeamSetupTypes.PvP)
            {
                selectedTab = GetHeroGridControllerIndex(TeamTypes.Battle, 0);
                for (var i = selectedTab; i < teamResponders.Length; i++)
                {
                    var team = GetTeamOfTab(i);
                    // TeamType is compared as a nullable, so a team without a type never matches.
                    if (team.TeamType == TeamTypes.Battle && team.TeamType.HasValue)
                    {
                        // Empty teams are skipped; if every battle team is empty, the selection
                        // stays on tab 1 with no hero.
                        if (team.HeroIds.Count > 0)
                        {
                            selectedTab = i;
                            selectedHero = team.LeaderId;
                            break;
                        }
                    }
                }
            }
            else if (setupType == TeamSetupTypes.PvP)
            {
                selectedTab = GetHeroGridControllerIndex(TeamTypes.PvP, 0);
                selectedHero = GetTeamOfTab(selectedTab).LeaderId;
            }

            // A PvP setup always shows tab 0, even when the restored state pointed to another tab;
            // the restored hero id is kept.
            if( setupType == TeamSetupTypes.PvP )
            {
                selectedTab = GetHeroGridControllerIndex(TeamTypes.PvP, 0);
            }

            // The initial selection is made first, and only then is WaitForTabSelectionSuccess
            // switched on.
            tabControl.SelectTab(selectedTab, true);
            tabControl.WaitForTabSelectionSuccess = true;

            SelectHero(selectedTab, selectedHero);

            // The leader panel is filled directly here, passing the tab's team id so the guard in
            // OnTeamLeaderAssigned compares team ids.
            var leaderId = GetTeamOfTab(selectedTab).LeaderId;
            OnTeamLeaderAssigned(teamResponders[selectedTab].TeamId, leaderId);
        }

        /// <summary>
        /// Maps a tab index to its team through the responder's team id; e.g. tab 0 yields the
        /// current PvP team.
        /// </summary>
        TeamVO GetTeamOfTab(int tab)
        {
            return ServiceRegistry.Get<TeamService>().GetCurrentPlayerTeam(teamResponders[tab].TeamId);
        }

        /// <summary>
        /// The first argument is compared against the selected tab's team id, not a tab index.
        /// SelectTabAndHero passes the team id of the selected tab.
        /// </summary>
        void OnTeamLeaderAssigned(int teamId, long heroId)
        {
            // Leader changes for teams that are not on the visible tab are ignored.
            if (teamId != teamResponders[tabControl.SelectedId].TeamId)
            {
                return;
            }

            var heroVo = ServiceRegistry.Get<HeroService>().GetCurrentPlayerHero(heroId);
            var leaderSkillConfigurationVo = ServiceRegistry.Get<HeroSkillService>().GetLeaderSkillConfiguration(heroVo);

            SetLeaderSkillDescription(leaderSkillConfigurationVo);

            // The backplate marks a leader skill only when both the hero and its leader skill
            // configuration were found.
            leaderBgController.LeaderSkillAvailable(heroVo != null && leaderSkillConfigurationVo != null);
        }

        /// <summary>
        /// Writes either the formatted leader skill text or the fallback text for a missing skill.
        /// </summary>
        void SetLeaderSkillDescription(SkillConfigurationVO leaderSkillConfigurationVo)
        {
            var leaderSkillDescription = string.Empty;

            if (leaderSkillConfigurationVo != null)
            {
                leaderSkillDescription = Localize.Text(leaderSkillConfigurationVo.ShortDescriptionLocaTag);

                var buffBalancing = leaderSkillConfigurationVo.ReactData.GetBalancing<BuffBalancing>();
                // Fixes the balancing at level 1, so the shown value is the level-1 buff amount.
                buffBalancing.SetLevel(1);

                // BuffAmount is treated as a multiplier; e.g. 1.15 gives (1.15 - 1) * 100 = 15,
                // formatted into the localized text's first placeholder.
                var percentage = (buffBalancing.BuffAmount - 1) * 100;
                leaderSkillDescription = string.Format(leaderSkillDescription, percentage);
            }
            else
            {
                leaderSkillDescription = Localize.Text(LeaderEmptyLocaKey);
            }

            LeaderSkillDescriptionText.SetLabel(leaderSkillDescription);
        }

        void SelectHero(int selectedTab, long heroId)
        {
            heroExchanger.SelectHero(heroId);
        }

        void OnHeroSelected(long heroId)
        {
            // Negative ids, such as -1, mean that no hero is selected.
            var isHeroSelected = heroId >= 0;

            // Details, Runes and Upgrade all need a selected hero, so they are disabled without
            // one.
            detailsButton.SetEnabled(isHeroSelected);
            runesButton.SetEnabled(isHeroSelected);
            upgradeButton.SetEnabled(isHeroSelected);

            // Only a real selection is saved, so clearing the selection keeps the last saved tab
            // and hero.
            if (isHeroSelected)
            {
                SetRuntimeState(new TeamSetupRuntimeState(tabControl.SelectedId, heroId));
            }
        }

        void UpdateHeroCounterLabel()
        {
            var count = ServiceRegistry.Get<HeroService>().GetCurrentPlayerHeroCollectionCount();
            // The hero count is wrapped in a rich text color tag after the localized collection
            // label.
            var labelText = string.Format("{0} (<color=#00DEFF>{1}</color>)", Localize.Text("label_herocollection"), count);
            heroCollectionTitle.SetLabel(labelText);
        }

        TeamSetupTypes GetTeamSetupType()
        {
            // Battle is the default when the dialog was opened without a TeamSetupContext.
            var setupType = TeamSetupTypes.Battle;
            var context = GetContext<TeamSetupContext>();
            if (context != null)
            {
                setupType = context.TeamSetupType;
            }

            return setupType;
        }


        /// <summary>
        /// Only dispatches the commit; the outcome comes back through
        /// CommitTeamChangesSuccessSignal to OnTeamChangesSuccess, which acts on
        /// nextStepAfterUpdateTeam.
        /// </summary>
        void CommitChangesToServer()
        {
            SignalRegistry.Get<CommitTeamChangesSignal>().Dispatch();
        }

        /// <summary>
        /// Runs the action recorded by the last button or tab handler, now that the server has
        /// accepted the team changes.
        /// </summary>
        void OnTeamChangesSuccess()
        {
            if (nextStepAfterUpdateTeam == NextStepAfterUpdateTeam.Home)
            {
                // Runs the Home button's default action, as it would without the override set in
                // ConfigureSharedComponents.
                GetSharedComponent<HomeButton>(DialogComponentTypes.HomeButton).OnDefaultAction();
              
            }
            else if (nextStepAfterUpdateTeam == NextStepAfterUpdateTeam.Close)
            {
                GetSharedComponent<BackButton>(DialogComponentTypes.CloseButton).OnDefaultAction();
            }
            else if (nextStepAfterUpdateTeam == NextStepAfterUpdateTeam.TabUpdate)
            {
                // After a tab change, the collection excludes the newly selected team's heroes and
                // all grids reload.
                tabControl.UpdateState(true);
                heroInventory.SetExclusionResponder(teamResponders[tabControl.SelectedId]);
                heroExchanger.ReloadAll();
            }
            else if (nextStepAfterUpdateTeam == NextStepAfterUpdateTeam.Details ||
                     nextStepAfterUpdateTeam == NextStepAfterUpdateTeam.Runes)
            {
                // Runes need the BattleRunes gate; if it is locked, the blocked signal is sent and
                // no dialog opens.
                if( nextStepAfterUpdateTeam == NextStepAfterUpdateTeam.Runes &&
                    !ServiceRegistry.Get<ContentGateService>().IsContentUnlocked(ContentGateTypes.BattleRunes) )
                {
                    SignalRegistry<ContentGateTypes>.Get<ContentGateBlockedSignal>().Dispatch(ContentGateTypes.BattleRunes);
                    return;
                }

                var selectedHeroId = heroExchanger.GetSelectedHeroId();
                // -1 means no hero is selected, so nothing is opened.
                if (selectedHeroId != -1)
                {
                    var detailsState = (nextStepAfterUpdateTeam == NextStepAfterUpdateTeam.Runes)? HeroDetailsState.Rune: HeroDetailsState.Hero;
                    // The hero list is passed along with the hero so the details dialog can page
                    // through the same set.
                    var heroCollection = GetHeroCollection(selectedHeroId);
                    var context = new HeroContext(selectedHeroId, heroCollection, detailsState);
                    SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.Quests_HeroDetails, context);
                }
            }
            else if (nextStepAfterUpdateTeam == NextStepAfterUpdateTeam.Upgrade)
            {
                var selectedHeroId = heroExchanger.GetSelectedHeroId();
                if (selectedHeroId != -1)
                {
                    var heroCollection = GetHeroCollection(selectedHeroId);
                    var context = new HeroContext(selectedHeroId, heroCollection);
                    // The helper decides whether the upgrade screen opens, based on the upgrade
                    // gate.
                    HeroUpgradeHelper.GotoHeroUpgradeIfUpgradeUnlocked( context );
                }
            }
        }

        /// <summary>
        /// Returns the active team's hero ids if the hero belongs to that team; otherwise it
        /// returns the collection grid's hero ids in their displayed order.
        /// </summary>
        IReadyOnlyList<long> GetHeroCollection(long heroId)
        {
            IReadyOnlyList<long> collection;

            // Holds the exchanger's active team id, which the calls below use as a team id.
            var selectedTab = heroExchanger.CurrentActiveTeamId;

            if (ServiceRegistry.Get<TeamService>().IsCurrentPlayerHeroInTeam(heroId, selectedTab))
            {
                var team = ServiceRegistry.Get<TeamService>().GetCurrentPlayerTeam(selectedTab);
                collection = team.HeroIds;
            }
            else
            {
                var list = heroInventory.GetHeroData();
                var heroIds = new long[list.Count];
                // Copies only the ids out of the collection's hero data into a new array.
                for (var i = 0; i < heroIds.Length; i++)
                {
                    heroIds[i] = list[i].Id;
                }

                collection = heroIds.AsReadOnly();
            }

            return collection;
        }

        void OnSelectTab(int selected)
        {
            var selectedHeroId = heroExchanger.GetSelectedHeroId();
            // The new tab and the current hero are saved before the commit, so a reopen restores
            // them even if the commit result never arrives.
            SetRuntimeState(new TeamSetupRuntimeState(selected, selectedHeroId));
            SelectHero(selected, selectedHeroId);
            // Tab-specific refreshing waits for the commit to succeed; see the TabUpdate branch in
            // OnTeamChangesSuccess.
            nextStepAfterUpdateTeam = NextStepAfterUpdateTeam.TabUpdate;
            CommitChangesToServer();
        }

        /// <summary>
        /// Like the handlers below, this records the next step and commits; the screen changes only
        /// on commit success.
        /// </summary>
        void OnPressedDetails()
        {
            nextStepAfterUpdateTeam = NextStepAfterUpdateTeam.Details;
            CommitChangesToServer();
        }

        void OnPressedRunes()
        {
            nextStepAfterUpdateTeam = NextStepAfterUpdateTeam.Runes;
            CommitChangesToServer();
        }

        void OnUpgradePressed()
        {
            nextStepAfterUpdateTeam = NextStepAfterUpdateTeam.Upgrade;
            CommitChangesToServer();
        }

        void OnPressedHome()
        {
            nextStepAfterUpdateTeam = NextStepAfterUpdateTeam.Home;
            CommitChangesToServer();
        }

        void OnPressedClose()
        {
            nextStepAfterUpdateTeam = NextStepAfterUpdateTeam.Close;
            CommitChangesToServer();
        }

        /// <summary>
        /// PvP is always tab 0 and battle team n is tab 1 + n; e.g. battle index 2 gives tab 3. The
        /// team index is ignored for PvP.
        /// </summary>
        int GetHeroGridControllerIndex(TeamTypes teamType, int teamIndex)
        {
            if (teamType == TeamTypes.PvP)
            {
                return 0;
            }

            return 1 + teamIndex;
        }

        /// <summary>
        /// Advances the sort mode, updates the label and arrow, and reloads all grids in the new
        /// order.
        /// </summary>
        void OnSortingModePressed()
        {
            GotoNextSortingModeItem();
            RefreshSortMode();
            heroExchanger.ReloadAll();
        }

        /// <summary>
        /// Flips the sort direction, then refreshes the controls and grids the same way.
        /// </summary>
        void OnSortingDirectionPressed()
        {
            ServiceRegistry.Get<HeroSortService>().SwitchSortingDirection();
            RefreshSortMode();
            heroExchanger.ReloadAll();
        }

        void GotoNextSortingModeItem()
        {
            ServiceRegistry.Get<HeroSortService>().SetNextSortMode();
        }

        void RefreshSortMode()
        {
            sortingLabelText.SetLabel(ServiceRegistry.Get<HeroSortService>().GetLocaKeyForCurrentSortMode());
            // A descending sort flips the arrow vertically by scaling y to -1; an ascending sort
            // restores the normal scale.
            sortingArrow.rectTransform.localScale = ServiceRegistry.Get<HeroSortService>().IsAscending ? new UnityEngine.Vector3(1f, 1f, 1f) : new UnityEngine.Vector3(1f, -1f, 1f);
        }
    }
}
