/*
 * Shows PvP leaderboards on two tabs, a daily list and a weekly tab that switches between a league
 * list and a global list, along with a stats panel and daily and weekly reward panels. SetupDialog
 * builds the three list controllers from one prefab and looks up the UI. The Register methods hook
 * server signals and button listeners, and InitializeViewFromCore resets the view and then
 * requests the first list. Every handler works out the active leaderboard from the selected tab
 * and weeklyLeaderboardSelected. Loaded data fills the stats with the current player's record.
 * Clicking a row asks for that player's record, and the reply is paired with the stored
 * selectedRank.
 */
namespace ElroRia.RiftWorlds.Assets
{
    using Com.Elroria.Riftworlds.Protobuf.Data.PvpBattle;
    using global::Core.Localization;
    using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase;
    using ElroRia.RiftWorlds.Communication;
    using ElroRia.RiftWorlds.Communication.Manage;
    using ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents;
    using ElroRia.RiftWorlds.MetaLoop.PvP;
    using ElroRia.RiftWorlds.MetaLoop.PvP.Rewards;
    using ElroRia.RiftWorlds.MetaLoop.WM;
    using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
    using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
    using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Service;
    using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Signals;
    using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Signals.Server;
    using ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs;
    using ElroRia.RiftWorlds.UI;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;
    using Assets.Scripts.Helpers.Resources;

    public class PvPLeaderboardsDialog : BaseDialog
    {
        /// <summary>
        /// All three list controllers use this one prefab; the concrete controller type is added as
        /// a component after instantiation, so the prefab holds no list-specific behaviour.
        /// </summary>
        private const string listPrefabPath = "Prefabs/MetaLoop/PvP/PvPLeaderboardList";

        // Tabs
        private BaseButton leagueButton;
        /// <summary>
        /// The league and global selection borders: the two weekly press handlers keep exactly one
        /// of them enabled.
        /// </summary>
        private Image leagueImage;
        private BaseButton globalButton;
        private Image globalImage;

        // Main
        private BaseTabControl tabControl;
        private GameObject statsArea;
        private GameObject noDataAvailable;
        private PlayerHeroButton heroCell;
        private BaseLabel playerNameLabel;
        private BaseLabel rankLabel;
        private BaseLabel leagueLabel;
        private BaseLabel highestRankLabel;
        private BaseLabel matchesWonLabel;
        private BaseLabel winStreakLabel;
        private BaseLabel longestWinStreakLabel;

        // Rewards
        private BaseButton rewardsButton;
        private PvPDailyRewardsPanel dailyRewardsPanel;
        private PvPWeeklyRewardsPanel weeklyRewardsPanel;

        // Data
        private PvPLeaderBoardType weeklyLeaderboardSelected;
        /// <summary>
        /// The rank row last clicked. OnPvPRecordDataReceived pairs the incoming record with this
        /// value, so it must be set before the record request is sent.
        /// </summary>
        private PvPRankVO selectedRank;

        /// <summary>
        /// Keyed by leaderboard type. LoadLeaderboardData looks up the active type here and shows a
        /// controller only when its own LeaderBoardType equals the active type, so each key has to
        /// match the type its controller reports.
        /// </summary>
        private Dictionary<PvPLeaderBoardType, PvPLeaderboardListController> leaderboardListControllers
            = new Dictionary<PvPLeaderBoardType, PvPLeaderboardListController>();

        /// <summary>
        /// Adds the title bar, currency bar and back button. The back button is overridden so that
        /// a back press closes an open rewards panel before it leaves the dialog.
        /// </summary>
        protected override void ConfigureSharedComponents()
        {
            base.ConfigureSharedComponents();

            this.AddSharedComponent(DialogComponentTypes.TitleBar, true);
            TitleBar titleBar = this.GetSharedComponent<TitleBar>(DialogComponentTypes.TitleBar);
            titleBar.Configure("pvp_leaderboards_title", TitleIcons.PvPLeaderboards);

            this.AddSharedComponent(DialogComponentTypes.CurrencyBar, true);
            CurrencyBarController currencyBar = this.GetSharedComponent<CurrencyBarController>(DialogComponentTypes.CurrencyBar);
            
            currencyBar.Configure(CurrencyBars.SCShort, true);

            this.AddSharedComponent(DialogComponentTypes.BackButton, true);
            BackButton backButton = this.GetSharedComponent<BackButton>(DialogComponentTypes.BackButton);
            backButton.SetOverrideAction(OnPressedBack);
        }

        protected override void SetupDialog()
        {
            base.SetupDialog();

            // TabPanel1 holds the daily list and TabPanel2 holds both weekly lists. The weekly
            // lists are placed 42 units lower (-141 against -99) than the daily list.
            Transform tab1Panel = this.GetUIComponent<Transform>("UICanvas/TabControl/TabPanel1");
            Transform tab2Panel = this.GetUIComponent<Transform>("UICanvas/TabControl/TabPanel2");

            // Leaderboard lists
            this.leaderboardListControllers[PvPLeaderBoardType.PVP_DAILY_LEADERBOARD] = InstantiateListComponent<PvPDailyLeaderboardListController>(tab1Panel, new Vector2(296f, -99f));
            // Both weekly controllers share one panel and one position; LoadLeaderboardData keeps
            // at most one of them visible.
            this.leaderboardListControllers[PvPLeaderBoardType.PVP_WEEKLY_GLOBAL_LEADERBOARD] = InstantiateListComponent<PvPWeeklyGlobalLeaderboardListController>(tab2Panel, new Vector2(296f, -141f));
            this.leaderboardListControllers[PvPLeaderBoardType.PVP_WEEKLY_LEAGUE_LEADERBOARD] = InstantiateListComponent<PvPWeeklyLeagueLeaderboardListController>(tab2Panel, new Vector2(296f, -141f));

            // Tabs
            this.leagueButton = this.GetUIComponent<BaseButton>("UICanvas/TabControl/TabPanel2/LeagueButton");
            this.leagueImage = this.GetUIComponent<Image>("UICanvas/TabControl/TabPanel2/LeagueButton/SelectionBorder");
            this.globalButton = this.GetUIComponent<BaseButton>("UICanvas/TabControl/TabPanel2/GlobalButton");
            this.globalImage = this.GetUIComponent<Image>("UICanvas/TabControl/TabPanel2/GlobalButton/SelectionBorder");

            // Main
            this.tabControl = this.GetUIComponent<BaseTabControl>("UICanvas/TabControl");
            this.statsArea = this.GetGameObject("UICanvas/TabControl/StatsArea");
            this.noDataAvailable = this.GetGameObject("UICanvas/NoDataAvailable");
            this.heroCell = this.GetUIComponent<PlayerHeroButton>("UICanvas/TabControl/StatsArea/HeroCell");
            this.playerNameLabel = this.GetUIComponent<BaseLabel>("UICanvas/TabControl/StatsArea/PlayerNameLabel");
            this.rankLabel = this.GetUIComponent<BaseLabel>("UICanvas/TabControl/StatsArea/RankLabel");
            this.leagueLabel = this.GetUIComponent<BaseLabel>("UICanvas/TabControl/StatsArea/LeagueLabel");
            this.highestRankLabel = this.GetUIComponent<BaseLabel>("UICanvas/TabControl/StatsArea/HighestRankLabel");
            this.matchesWonLabel = this.GetUIComponent<BaseLabel>("UICanvas/TabControl/StatsArea/MatchesWonLabel");
            this.winStreakLabel = this.GetUIComponent<BaseLabel>("UICanvas/TabControl/StatsArea/WinStreakLabel");
            this.longestWinStreakLabel = this.GetUIComponent<BaseLabel>("UICanvas/TabControl/StatsArea/LongestWinStreakLabel");
            this.rewardsButton = this.GetUIComponent<BaseButton>("UICanvas/TabControl/StatsArea/RewardsButton");

            // Rewards
            this.dailyRewardsPanel = this.GetUIComponent<PvPDailyRewardsPanel>("UICanvas/DailyRewards");
            this.weeklyRewardsPanel = this.GetUIComponent<PvPWeeklyRewardsPanel>("UICanvas/WeeklyRewards");
        }

        protected override void RegisterCore()
        {
            // Each listener added here is removed again in UnRegisterCore.
            SignalRegistry<PvPLeaderBoardType>.Get<PvPLeaderboardDataLoadedSignal>().AddListener(this.OnLeaderboardLoaded);
            SignalRegistry<PvPLeaderBoardType, PvPRecordVO>.Get<PvPRecordDataReceivedSignal>().AddListener(this.OnPvPRecordDataReceived);
            SignalRegistry.Get<PvpLeaderboardLoadingErrorSignal>().AddListener(this.OnLeaderboardDataLoadError);

            // Each list controller registers its own core listeners alongside the dialog's.
            foreach (var controller in this.leaderboardListControllers)
            {
                controller.Value.RegisterCore();
            }
        }

        protected override void RegisterView()
        {
            this.tabControl.AddTabSelectedListener(this.OnSelectTab);
            this.leagueButton.AddPressedListener(this.OnPressedLeagueButton);
            this.globalButton.AddPressedListener(this.OnPressedGlobalButton);
            this.rewardsButton.AddPressedListener(this.OnPressedRewards);

            foreach (var controller in this.leaderboardListControllers)
            {
                controller.Value.RegisterView();
                // All three lists report row selection to the same handler, which receives the
                // leaderboard type along with the rank.
                controller.Value.AddSelectListener(this.OnRankItemButtonClick);
            }

            this.dailyRewardsPanel.Register();
            this.weeklyRewardsPanel.Register();
        }

        protected override void UnRegisterCore()
        {
            SignalRegistry<PvPLeaderBoardType>.Get<PvPLeaderboardDataLoadedSignal>().RemoveListener(this.OnLeaderboardLoaded);
            SignalRegistry.Get<PvpLeaderboardLoadingErrorSignal>().RemoveListener(this.OnLeaderboardDataLoadError);
            SignalRegistry<PvPLeaderBoardType, PvPRecordVO>.Get<PvPRecordDataReceivedSignal>().RemoveListener(this.OnPvPRecordDataReceived);

            foreach (var controller in this.leaderboardListControllers)
            {
                controller.Value.UnRegisterCore();
            }
        }

        protected override void UnRegisterView()
        {
            this.tabControl.RemoveTabSelectedListener(this.OnSelectTab);
            this.leagueButton.RemovePressedListener(this.OnPressedLeagueButton);
            this.globalButton.RemovePressedListener(this.OnPressedGlobalButton);
            this.rewardsButton.RemovePressedListener(this.OnPressedRewards);

            foreach (var controller in this.leaderboardListControllers)
            {
                controller.Value.UnRegisterView();
                controller.Value.RemoveSelectListener(this.OnRankItemButtonClick);
            }

            this.dailyRewardsPanel.UnRegister();
            this.weeklyRewardsPanel.UnRegister();
        }

        /// <summary>
        /// Resets the dialog to tab 0 with stats, the no-data message and both reward panels hidden
        /// until data arrives. The closing OnPressedLeagueButton call sets the weekly choice to
        /// league, but because tab 0 is selected the data request goes to the daily list:
        /// SelectedId 0 makes GetCurrentlyActiveLeaderboard return PVP_DAILY_LEADERBOARD.
        /// </summary>
        protected override void InitializeViewFromCore()
        {
            this.noDataAvailable.SetActive(false);
            this.tabControl.SetVisible(true);
            this.tabControl.SelectTab(0, false);
            this.statsArea.SetActive(false);
            this.dailyRewardsPanel.SetVisible(false);
            this.weeklyRewardsPanel.SetVisible(false);

            SetUserInteractionEnabled(true);
            OnPressedLeagueButton();
        }

        /// <summary>
        /// Tab index 1 is the weekly tab; any other index counts as daily.
        /// </summary>
        private bool IsWeeklyTabSelected()
        {
            return this.tabControl.SelectedId == 1;
        }

        /// <summary>
        /// Returns daily unless the weekly tab is selected, in which case it returns the league or
        /// global choice.
        /// </summary>
        private PvPLeaderBoardType GetCurrentlyActiveLeaderboard()
        {
            var leaderboardToLoad = PvPLeaderBoardType.PVP_DAILY_LEADERBOARD;

            if (IsWeeklyTabSelected())
            {
                leaderboardToLoad = this.weeklyLeaderboardSelected;
            }

            return leaderboardToLoad;
        }

        /// <summary>
        /// Hides every list except the active one, then requests data only for the active one. The
        /// indexer throws if the active type is not a key in the dictionary.
        /// </summary>
        private void LoadLeaderboardData()
        {
            var leaderboardType = GetCurrentlyActiveLeaderboard();

            // Update currently visible list
            foreach (var item in this.leaderboardListControllers)
            {
                item.Value.SetVisible(leaderboardType == item.Value.LeaderBoardType);
            }

            // Load the leaderboard as per the requested type
            this.leaderboardListControllers[leaderboardType].RequestLeaderboardData();
        }

        /// <summary>
        /// Runs for any loaded leaderboard type. Having at least one rank shows the stats area, and
        /// the stats are then filled for the current player on the currently active leaderboard.
        /// </summary>
        private void OnLeaderboardLoaded(PvPLeaderBoardType leaderboardType)
        {
            IEnumerable<PvPRankVO> leaderboard = ServiceRegistry.Get<PvPLeaderboardService>().GetLeaderboardRanks(leaderboardType);

            // MoveNext on a fresh enumerator returns true only when the sequence has at least one
            // rank, so an empty leaderboard shows the no-data message.
            var hasLeaderboard = leaderboard.GetEnumerator().MoveNext();
            this.statsArea.SetActive(hasLeaderboard);
            this.noDataAvailable.SetActive(!hasLeaderboard);

            if (hasLeaderboard)
            {
                this.LoadCurrentPlayerRecord();
            }
        }

        /// <summary>
        /// A load error produces the same view as an empty leaderboard: stats hidden and the
        /// no-data message shown.
        /// </summary>
        private void OnLeaderboardDataLoadError()
        {
            this.statsArea.SetActive(false);
            this.noDataAvailable.SetActive(true);
        }

        /// <summary>
        /// weeklyLeaderboardSelected is set first because LoadLeaderboardData and
        /// ToggleRewardsButton both read it through GetCurrentlyActiveLeaderboard.
        /// </summary>
        private void OnPressedLeagueButton()
        {
            this.weeklyLeaderboardSelected = PvPLeaderBoardType.PVP_WEEKLY_LEAGUE_LEADERBOARD;
            this.leagueImage.enabled = true;
            this.globalImage.enabled = false;
            
            LoadLeaderboardData();
            
            this.ToggleRewardsButton();
        }

        private void OnPressedGlobalButton()
        {
            this.weeklyLeaderboardSelected = PvPLeaderBoardType.PVP_WEEKLY_GLOBAL_LEADERBOARD;
            this.leagueImage.enabled = false;
            this.globalImage.enabled = true;
            
            LoadLeaderboardData();

            this.ToggleRewardsButton();
        }

        /// <summary>
        /// The selected index is not used; the active list is taken from tabControl.SelectedId
        /// instead.
        /// </summary>
        private void OnSelectTab(int selected)
        {
            LoadLeaderboardData();
            
            this.ToggleRewardsButton();
        }

        /// <summary>
        /// Builds rich text from a localized title followed by the raw value. For example,
        /// ("pvp_stats_rank", "5") gives the translated title in light blue followed by 5 in white.
        /// </summary>
        private string CreateLabel(string title, string value)
        {
            return $"<color=#75E0FF>{Localize.Text(title)}</color> <color=#FFFFFF>{value}</color>";
        }

        /// <summary>
        /// Does nothing when either argument is null, so the labels keep whatever they showed
        /// before.
        /// </summary>
        private void UpdateStatsLabels(PvPRankVO rank, PvPRecordVO record)
        {
            if (rank == null || record == null)
            {
                return;
            }

            // A hero config id of zero or less hides the hero cell.
            if (rank.LeaderHeroConfigId > 0)
            {
                this.heroCell.SetVisible(true);
                this.heroCell.UpdateViewWithConfigID(rank.LeaderHeroConfigId);
            }
            else
            {
                this.heroCell.SetVisible(false);
            }

            var playerService = ServiceRegistry.Get<PlayerService>();
            var player = playerService.GetCurrentPlayer();

            // On the player's own row, the name comes from PlayerService rather than from the rank
            // entry.
            if (rank.PlayerId == player.Id)
            {
                this.playerNameLabel.SetLabel(player.Name);
            }
            else
            {
                this.playerNameLabel.SetLabel(rank.Name);
            }

            // In the tutorial league the label is hidden but its text is still set. The key is
            // built from the enum name, so each PvPLeagues value needs a matching
            // "pvp_league_name_" entry.
            var isNotTutorial = rank.League != PvPLeagues.Pvp_TUTORIAL;
            this.leagueLabel.SetVisible(isNotTutorial);
            this.leagueLabel.SetLabel("pvp_league_name_" + rank.League.ToString());

            // A rank of zero or less is shown as "-": rank 0 gives "-", and rank 12 gives "12".
            // Highest rank below follows the same rule.
            if (rank.Rank <= 0)
            {
                this.rankLabel.SetLabel(this.CreateLabel("pvp_stats_rank", "-"));
            }
            else
            {
                this.rankLabel.SetLabel(this.CreateLabel("pvp_stats_rank", rank.Rank.ToString()));
            }
            
            if (record.HighestRank <= 0)
            {
                this.highestRankLabel.SetLabel(this.CreateLabel("pvp_stats_highest_rank", "-"));
            }
            else
            {
                this.highestRankLabel.SetLabel(this.CreateLabel("pvp_stats_highest_rank", record.HighestRank.ToString()));
            }

            // The win count and both streaks are shown as they are, zero included.
            this.matchesWonLabel.SetLabel(this.CreateLabel("pvp_stats_matches_won", record.WinCount.ToString()));
            this.winStreakLabel.SetLabel(this.CreateLabel("pvp_stats_win_streak", record.WinStreak.ToString()));
            this.longestWinStreakLabel.SetLabel(this.CreateLabel("pvp_stats_longest_win_streak", record.HighestStreak.ToString()));
        }

        /// <summary>
        /// A null rank shows the current player's stats straight from the service. Any other rank
        /// sends a record request for that player, and the answer arrives through
        /// OnPvPRecordDataReceived. selectedRank is stored before the request is sent so the reply
        /// can be paired with it.
        /// </summary>
        void OnRankItemButtonClick(PvPLeaderBoardType leaderboardType, PvPRankVO rank)
        {
            this.selectedRank = rank;

            if (rank == null)
            {
                this.LoadCurrentPlayerRecord();
            }
            else
            {
                SignalRegistry<PvPLeaderBoardType, long>.Get<PvPGetRecordSignal>().Dispatch(leaderboardType, rank.PlayerId);
            }
        }

        /// <summary>
        /// Reads the current player's rank and record for the active leaderboard; if either is
        /// null, UpdateStatsLabels leaves the stats unchanged.
        /// </summary>
        private void LoadCurrentPlayerRecord()
        {
            var leaderboardType = GetCurrentlyActiveLeaderboard();

            var currentPlayerRank = ServiceRegistry.Get<PvPLeaderboardService>().GetCurrentPlayerRank(leaderboardType);
            var currentPlayerRecord = ServiceRegistry.Get<PvPLeaderboardService>().GetCurrentPlayerRecord(leaderboardType);

            UpdateStatsLabels(currentPlayerRank, currentPlayerRecord);
        }

        /// <summary>
        /// The leaderboardType argument is ignored; the record is always paired with the last
        /// clicked rank. While selectedRank is null, nothing is updated.
        /// </summary>
        private void OnPvPRecordDataReceived(PvPLeaderBoardType leaderboardType, PvPRecordVO record)
        {
            UpdateStatsLabels(this.selectedRank, record);
        }

        /// <summary>
        /// The rewards button is hidden only for the weekly global list; the daily and weekly
        /// league lists both show it.
        /// </summary>
        private void ToggleRewardsButton()
        {
            PvPLeaderBoardType leaderboardType = GetCurrentlyActiveLeaderboard();

            var canDisplayRewards = !(leaderboardType == PvPLeaderBoardType.PVP_WEEKLY_GLOBAL_LEADERBOARD);
            this.rewardsButton.SetVisible(canDisplayRewards);
        }

        /// <summary>
        /// Daily opens the daily panel, and every other type opens the weekly panel. Global cannot
        /// reach this point while its button is hidden, so in practice the weekly panel is opened
        /// for the league list. The tab control is hidden while a panel is open, and OnPressedBack
        /// brings it back.
        /// </summary>
        private void OnPressedRewards()
        {
            PvPLeaderBoardType leaderboardType = GetCurrentlyActiveLeaderboard();

            if (leaderboardType == PvPLeaderBoardType.PVP_DAILY_LEADERBOARD)
            {
                this.dailyRewardsPanel.ShowPanel();
            }
            else
            {
                this.weeklyRewardsPanel.ShowPanel();
            }
            this.tabControl.SetVisible(false);
        }

        /// <summary>
        /// An open rewards panel is closed first and the tabs are restored. The default back action
        /// runs only when neither panel is active in the hierarchy.
        /// </summary>
        void OnPressedBack()
        {
            if (this.dailyRewardsPanel.gameObject.activeInHierarchy)
            {
                this.dailyRewardsPanel.SetVisible(false);
                this.tabControl.SetVisible(true);
            }
            else if (this.weeklyRewardsPanel.gameObject.activeInHierarchy)
            {
                this.weeklyRewardsPanel.SetVisible(false);
                this.tabControl.SetVisible(true);
            }
            else
            {
                BackButton backButton = this.GetSharedComponent<BackButton>(DialogComponentTypes.BackButton);
                backButton.OnDefaultAction();
            }
        }

        /// <summary>
        /// Loads the shared prefab, instantiates it, adds a controller component of type T, then
        /// parents and positions it. The controller is returned as the base type so all three can
        /// be stored in one dictionary.
        /// </summary>
        private PvPLeaderboardListController InstantiateListComponent<T>(Transform parent, Vector2 position) where T : PvPLeaderboardListController
        {
            GameObject prefab = Scripts.Helpers.Resources.ResourceManager.Get<GameObject>(listPrefabPath);
            GameObject instance = MonoBehaviour.Instantiate(prefab);
            PvPLeaderboardListController controller = instance.AddComponent<T>();
            controller.SetParent(parent);
            controller.SetPosition(position);
            return controller;
        }
    }
}
