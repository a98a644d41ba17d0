/*
 * Shows the player's teams, one tab each, next to the enemy waves of a PvE battle, and starts that
 * battle with the team on the selected tab. SetupDialog looks up the grids, tab control and
 * buttons by their scene paths and builds the two tooltip groups, so it has to run before
 * RegisterView and InitializeViewFromCore use them. InitializeViewFromCore fills the i-th grid
 * from the i-th player team and reopens the tab of the last played team saved in the runtime
 * state. Each tab change sets whether the start button is visible, saves the new runtime state and
 * moves the ally tooltips to that grid. Start sends the selected grid's team id on
 * StartPvEBattleSignal.
 */
using System.Collections.Generic;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Groups;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.Helpers.General;
using ElroRia.RiftWorlds.MetaLoop.BattleSetup;
using ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents;
using ElroRia.RiftWorlds.MetaLoop.WM;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Signals.Flow;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets
{
    public class BattleSetupDialog : BaseDialog
	{
		private TapAndHoldTooltipGroup<HeroVO> allyTooltips;

		private TapAndHoldTooltipGroup<IBattleUnitEntity> enemyTooltips;

		/// <summary>
		/// One grid per team tab: index i holds the controller under TabPanel(i+1) and shows the
		/// i-th player team.
		/// </summary>
		private HeroGridController[] HeroGridControllers;

		private EnemyWavesListController EnemyGridController;

		private BaseTabControl TabControl;

		private BaseButton ButtonStart;

		private BaseLabel ButtonStartLabel;

		private BaseButton ButtonManage;

		/// <summary>
		/// Finds the grid whose tab panel has the selected tab id, or returns null when no panel
		/// matches.
		/// </summary>
		[HideInInspector]
		public HeroGridController SelectedTeamGridController
		{
			get
			{
				for (int i = 0; i < HeroGridControllers.Length; i++)
				{
					HeroGridController heroGridController = HeroGridControllers[i];
					// Controller → ScrollRect → ScrollGridHero → TabPanelN, which follows the path
					// used in SetupDialog, so this breaks if the prefab hierarchy gains or loses a
					// level.
					Transform transform = heroGridController.transform.parent.parent.parent;
					if (transform != null)
					{
						int tabId = transform.GetComponent<BaseTabPanel>().TabId;
						if (TabControl.SelectedId == tabId)
						{
							return heroGridController;
						}
					}
				}
				return null;
			}
		}

		protected override void ConfigureSharedComponents()
		{
			base.ConfigureSharedComponents();
			AddSharedComponent(DialogComponentTypes.CurrencyBar);
			AddSharedComponent(DialogComponentTypes.TitleBar);
			AddSharedComponent(DialogComponentTypes.BackButton);
			// The title comes from PvEBattleModel.CurrentBattle, while the energy cost and waves
			// come from the BattleSetupContext battle.
			IBattleEntity currentBattle = ModelRegistry.Get<PvEBattleModel>().CurrentBattle;
			GetSharedComponent<TitleBar>(DialogComponentTypes.TitleBar).Configure(currentBattle.Name, TitleIcons.Map);
			GetSharedComponent<CurrencyBarController>(DialogComponentTypes.CurrencyBar).Configure(CurrencyBars.PvEShort);
			// Back goes to the story map instead of doing the default back action.
			GetSharedComponent<BackButton>(DialogComponentTypes.BackButton).SetOverrideAction(OnBackButton);
		}

		protected override void SetupDialog()
		{
			base.SetupDialog();
			// With a maximum of 3 teams, this resolves TabPanel1, TabPanel2 and TabPanel3, so the
			// prefab needs that many panels.
			HeroGridControllers = new HeroGridController[GeneralGameUISettings.GetMaxNumberOfPlayerTeams()];
			for (int i = 0; i < HeroGridControllers.Length; i++)
			{
				HeroGridControllers[i] = GetUIComponent<HeroGridController>("UICanvas/TeamSelection/TabPanel" + (i + 1) + "/ScrollGridHero/ScrollRect/Controller");
			}
			EnemyGridController = GetUIComponent<EnemyWavesListController>("UICanvas/Enemy/TabPanel1/ScrollGridHero/ScrollRect/Controller");
			TabControl = GetUIComponent<BaseTabControl>("UICanvas/TeamSelection");
			ButtonStart = GetUIComponent<BaseButton>("UICanvas/BottomBar/StartButton");
			ButtonStartLabel = GetUIComponent<BaseLabel>("UICanvas/BottomBar/StartButton/Text");
			ButtonManage = GetUIComponent<BaseButton>("UICanvas/BottomBar/ManageButton");
			// Both groups use the same details prefab; ally tooltips open to the right of the
			// element and enemy tooltips to the left.
			TooltipConfigVO config = new TooltipConfigVO
			{
				PrefabPath = "Prefabs/Tooltips/HeroFullDetailsTooltip",
				PositionRule = TooltipPositionRules.RelativeToElement,
				AnchoredLocation = TooltipLocations.Right
			};
			allyTooltips = new TapAndHoldTooltipGroup<HeroVO>(config);
			config = new TooltipConfigVO
			{
				PrefabPath = "Prefabs/Tooltips/HeroFullDetailsTooltip",
				PositionRule = TooltipPositionRules.RelativeToElement,
				AnchoredLocation = TooltipLocations.Left
			};
			enemyTooltips = new TapAndHoldTooltipGroup<IBattleUnitEntity>(config);
		}

		protected override void RegisterView()
		{
			for (int i = 0; i < HeroGridControllers.Length; i++)
			{
				HeroGridControllers[i].CallSetLeader = false;
			}
			TabControl.AddTabSelectedListener(OnTeamTabSelected);
			ButtonStart.AddPressedListener(OnPressedStart);
			ButtonManage.AddPressedListener(OnPressedManage);
			allyTooltips.Register();
			enemyTooltips.Register();
		}

		protected override void UnRegisterView()
		{
			// These remove every tab and press listener on the controls, not only the ones added
			// in RegisterView.
			TabControl.RemoveAllTabSelectedListeners();
			ButtonStart.RemoveAllPressedListeners();
			ButtonManage.RemoveAllPressedListeners();
			allyTooltips.UnRegister();
			enemyTooltips.UnRegister();
		}

		protected override void InitializeViewFromCore()
		{
			BattleSetupContext context = GetContext<BattleSetupContext>();
			IBattleEntity battle = context.Battle;
			// The start label is filled with the battle's required energy.
			ButtonStartLabel.SetLabel("battlesetup_button_start", battle.RequiredEnergy);
			InternalList<TeamVO> currentPlayerTeamsOfType = ServiceRegistry.Get<TeamService>().GetCurrentPlayerTeamsOfType(TeamTypes.Player);
			// Team i goes to grid i, so this expects no more player teams than there are grids;
			// grids past the team count keep no data.
			for (int i = 0; i < currentPlayerTeamsOfType.Count; i++)
			{
				TeamVO teamVO = currentPlayerTeamsOfType[i];
				HeroGridController heroGridController = HeroGridControllers[i];
				InternalList<HeroVO> currentPlayerTeamHeroesSorted = ServiceRegistry.Get<HeroSortService>().GetCurrentPlayerTeamHeroesSorted(teamVO.Id);
				HeroVO currentPlayerHero = ServiceRegistry.Get<HeroService>().GetCurrentPlayerHero(teamVO.LeaderId);
				heroGridController.UpdateData(currentPlayerTeamHeroesSorted, currentPlayerHero, true);
				heroGridController.SetTeamId(teamVO.Id);
			}
			// Falls back to the first tab when there is no saved state, the saved team no longer
			// exists, or no listed team has that id.
			int tabSelected = 0;
			if (RuntimeStateExists())
			{
				BattleSetupRuntimeState runtimeState = GetRuntimeState<BattleSetupRuntimeState>();
				if (runtimeState.IsValid())
				{
					int lastPlayedTeam = runtimeState.LastPlayedTeam;
					for (int j = 0; j < currentPlayerTeamsOfType.Count; j++)
					{
						if (currentPlayerTeamsOfType[j].Id == lastPlayedTeam)
						{
							tabSelected = j;
						}
					}
				}
			}
			TabControl.SelectTab(tabSelected, skipTransition: true);
			EnemyWavesListController enemyGridController = EnemyGridController;
			// Builds one list per wave, each a sorted copy of that wave's enemies, so the wave
			// data itself is never reordered; 2 waves of 3 and 5 enemies give two lists of 3 and
			// 5.
			List<List<IBattleUnitEntity>> list = new List<List<IBattleUnitEntity>>();
			for (int k = 0; k < battle.Waves.Count; k++)
			{
				IWaveEntity waveEntity = battle.Waves[k];
				List<IBattleUnitEntity> list2 = new List<IBattleUnitEntity>(waveEntity.Enemies.Count);
				for (int l = 0; l < waveEntity.Enemies.Count; l++)
				{
					list2.Add(waveEntity.Enemies[l]);
				}
				// The default Sort needs the units to be comparable, or it throws
				// InvalidOperationException.
				list2.Sort();
				list.Add(list2);
			}
			enemyGridController.UpdateData(list);
			// The tooltip elements are collected again from the container after the cells are
			// rebuilt, so stale cells get no tooltips.
			enemyTooltips.ClearElements();
			enemyTooltips.AddElementsInParent(enemyGridController.Container);
		}

		/// <summary>
		/// The tab index picks the grid directly, so tab ids have to match grid indexes.
		/// </summary>
		private void OnTeamTabSelected(int tabSelected)
		{
			HeroGridController heroGridController = HeroGridControllers[tabSelected];
			EnableStartButton(heroGridController.CurrentTeamId);
			// Saving the team here is what lets the next InitializeViewFromCore reopen this tab.
			BattleSetupRuntimeState state = new BattleSetupRuntimeState(heroGridController.CurrentTeamId);
			SetRuntimeState(state);
			allyTooltips.ClearElements();
			allyTooltips.AddElementsInParent(heroGridController.Container);
		}

		private void EnableStartButton(int teamId)
		{
			// The start button shows only when the team has at least one hero.
			bool flag = ServiceRegistry.Get<TeamService>().GetCurrentPlayerTeam(teamId).HeroIds.Count > 0;
			ButtonStart.SetVisible(flag);
		}

		private void OnBackButton()
		{
			SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.StoryMap, null);
		}

		private void OnPressedStart()
		{
			// The team id is read from whichever grid's tab is selected now, not from the saved
			// runtime state.
			int currentTeamId = SelectedTeamGridController.CurrentTeamId;
			SignalRegistry<int>.Get<StartPvEBattleSignal>().Dispatch(currentTeamId);
		}

		private void OnPressedManage()
		{
			// Manage opens team setup for a single team.
			SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.TeamSetup, new TeamSetupContext(TeamSetupTypes.Single));
		}
	}
}
