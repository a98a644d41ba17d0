/*
 * Drives the PvP home screen: SetupDialog finds the buttons, labels, league box and crown chest
 * panel by child path, the Register and UnRegister methods add and remove the button and signal
 * listeners in pairs, and InitializeViewFromCore fills the view from the player and PvP services.
 * Each PvPProgressDataReceivedSignal reruns InitializeViewFromCore, so the level, XP bar, island,
 * league box and chest panel all refresh together. SetupDialog has to run before the Register
 * methods, because they use the fields it fills. The crown chest panel controller gets each
 * register, unregister and update call, so its lifecycle follows the dialog's.
 */
#region Using Directives

using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents;
using ElroRia.RiftWorlds.MetaLoop.RewardInbox.Chests;
using ElroRia.RiftWorlds.MetaLoop.WorldMap.Islands;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Models;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Signals;
using ElroRia.RiftWorlds.UI;
#endregion

namespace ElroRia.RiftWorlds.Assets {

    public class PvPHomeScreenDialog : global::ElroRia.RiftWorlds.MetaLoop.WM.BaseDialog
    {
        #region public

        protected override void ConfigureSharedComponents()
        {
            base.ConfigureSharedComponents();
            AddSharedComponent(DialogComponentTypes.CurrencyBar);
            AddSharedComponent(DialogComponentTypes.HomeButton);
            // The currency bar is configured only after the line above has added it.
            GetSharedComponent<CurrencyBarController>(DialogComponentTypes.CurrencyBar).Configure(CurrencyBars.PvPLong);
        }

        protected override void SetupDialog()
        {
            base.SetupDialog();
            // These paths must match the child names in the dialog's prefab, so renaming a child
            // means changing its path here too.
            worldsGameObject = GetGameObject("WorldMapContainer/Worlds");

            buttonStart = GetUIComponent<global::ElroRia.RiftWorlds.UI.BaseButton>("UICanvas/BottomBar/StartButton");
            buttonManage = GetUIComponent<global::ElroRia.RiftWorlds.UI.BaseButton>("UICanvas/BottomBar/HeroesButton");
            buttonLeaderboards = GetUIComponent<global::ElroRia.RiftWorlds.UI.BaseButton>("UICanvas/BottomBar/LeaderboardButton");

            playerLevel = GetUIComponent<global::ElroRia.RiftWorlds.UI.BaseLabel>("UICanvas/HeroInfoBox/HeroLevelText");
            playerProgressBar = GetUIComponent<global::ElroRia.RiftWorlds.UI.PlayerXpProgressBar>("UICanvas/HeroInfoBox/ProgressBar");

            leagueObject = GetGameObject("UICanvas/LeagueInfo");
            leagueImage = GetUIComponent<global::UnityEngine.UI.Image>("UICanvas/LeagueInfo/LeagueImage");
            leagueName = GetUIComponent<global::ElroRia.RiftWorlds.UI.BaseLabel>("UICanvas/LeagueInfo/LeagueName");
            leagueScore = GetUIComponent<global::ElroRia.RiftWorlds.UI.BaseLabel>("UICanvas/LeagueInfo/LeagueScore");

            crownChestPanelController = GetUIComponent<PvPHomeScreenCrownChestPanelController>("UICanvas/CrownChestPanel");
        }

        protected override void RegisterView()
        {
            base.RegisterView();
            // UnRegisterView clears these with RemoveAllPressedListeners, which removes every
            // pressed listener on the three buttons, not only the ones added here.
            buttonStart.AddPressedListener(OnPressedStart);
            buttonManage.AddPressedListener(OnPressedManage);
            buttonLeaderboards.AddPressedListener(OnPressedLeaderboards);

            crownChestPanelController.RegisterView();
        }

        protected override void RegisterCore()
        {
            base.RegisterCore();
            // Each time progress data arrives, the whole view is rebuilt, including a fresh island
            // instance.
            SignalRegistry.Get<PvPProgressDataReceivedSignal>().AddListener(InitializeViewFromCore);

            crownChestPanelController.RegisterCore();
        }

        protected override void UnRegisterView()
        {
            base.UnRegisterView();
            buttonStart.RemoveAllPressedListeners();
            buttonManage.RemoveAllPressedListeners();
            buttonLeaderboards.RemoveAllPressedListeners();

            crownChestPanelController.UnRegisterView();
        }

        protected override void UnRegisterCore()
        {
            base.UnRegisterCore();
            // The listener is removed using the same method group that RegisterCore added, so the
            // dialog stops refreshing once its core is unregistered.
            SignalRegistry.Get<PvPProgressDataReceivedSignal>().RemoveListener(InitializeViewFromCore);

            crownChestPanelController.UnRegisterCore();
        }

        protected override void InitializeViewFromCore()
        {
            base.InitializeViewFromCore();

            var playerVO = ServiceRegistry.Get<global::ElroRia.RiftWorlds.RiftWorldsClient.Player.Service.PlayerService>().GetCurrentPlayer();
            playerLevel.SetLabel(playerVO.Level.ToString());
            // The level label shows only the number, and the progress bar gets the whole player
            // object.
            playerProgressBar.UpdatePlayer(playerVO);

            var progress = ServiceRegistry.Get<PvPService>().GetCurrentPlayerProgress();
            // Replaces any island from an earlier refresh; an empty asset path logs an error and
            // keeps the old island.
            LoadWorldModel(progress.World);

            var rank = progress.Rank;
            // An Amount of -1 or lower hides the league box. For example, -1 hides it, while 0
            // shows it with a score of "0".
            if(rank.Amount > -1)
            {
                leagueObject.SetActive(true);

                leagueImage.sprite = AssetsDatabase.PvPLeaguesIconProvider.GetAsset(rank.League);
                // The label key is the prefix plus the league value's ToString.
                leagueName.SetLabel("pvp_league_name_" + rank.League);
                // The score goes through the "pvp_points" label with the amount as its argument.
                leagueScore.SetLabel("pvp_points", rank.Amount.ToString());
            }
            else
            {
                leagueObject.SetActive(false);
            }

            // The panel is first filled from the cached crown chest inventory, and then
            // RequestData asks for fresh data.
            crownChestPanelController.UpdateData(ModelRegistry.Get<ChestModel>().CrownChestInventory);
            crownChestPanelController.RequestData();

            // Interaction is enabled only at the end, after every part of the view has been
            // filled.
            SetUserInteractionEnabled(true);
        }

        #endregion

        #region private 

        private global::ElroRia.RiftWorlds.UI.BaseButton buttonStart;
        private global::ElroRia.RiftWorlds.UI.BaseButton buttonManage;
        private global::ElroRia.RiftWorlds.UI.BaseButton buttonLeaderboards;

        private global::UnityEngine.GameObject leagueObject;
        private global::UnityEngine.UI.Image leagueImage;
        private global::ElroRia.RiftWorlds.UI.BaseLabel leagueName;
        private global::ElroRia.RiftWorlds.UI.BaseLabel leagueScore;

        private global::UnityEngine.GameObject worldsGameObject;
        private global::ElroRia.RiftWorlds.UI.BaseLabel playerLevel;
        private PlayerXpProgressBar playerProgressBar;
        private PvPHomeScreenCrownChestPanelController crownChestPanelController;

        /// <summary>
        /// Holds the island instance currently on screen, so the next LoadWorldModel can destroy it
        /// before making a new one.
        /// </summary>
        private global::UnityEngine.GameObject islandGameObject;

        #region widgets event-handlers

        private void OnPressedStart()
        {
            var signal = SignalRegistry.Get<StartPvPMatchmakingSignal>();
            // The dialog only dispatches the signal; whatever listens to StartPvPMatchmakingSignal
            // handles the matchmaking.
            signal.Dispatch();
        }

        private void OnPressedManage()
        {
            // Opens the Team dialog in its PVP setup mode.
            SignalRegistry<DialogNames, global::ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager.TransitionContext>.Get<global::ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals.OpenDialogSignal>().Dispatch(DialogNames.Team, new global::ElroRia.RiftWorlds.RiftWorldsClient.Team.Helpers.TeamSetupContext(global::ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums.TeamSetupTypes.PVP));
        }

        private void OnPressedLeaderboards()
        {
            // Opens the PvP leaderboard dialog without a transition context.
            SignalRegistry<DialogNames, global::ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager.TransitionContext>.Get<global::ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals.OpenDialogSignal>().Dispatch(DialogNames.LeaderboardPvP, null);
        }

        #endregion
        
        private void LoadWorldModel(IWorldEntity world)
        {
            if(string.IsNullOrEmpty(world.WorldMapAssetPath))
            {
                ElroRia.RiftWorlds.GeneralUtilities.Logging.Log.Error(GeneralUtilities.Logging.LogCategory.User, 5, "The world path is missing for world Id :" + world.Id + " World type:" + world.WorldType);
                // The early return leaves islandGameObject and the scene unchanged.
                return;
            }

            var assetWorldMap = ResourceManager.Get<global::UnityEngine.GameObject>(world.WorldMapAssetPath);

            //delete previous if exists
            if(islandGameObject != null)
            {
                // Unity's Destroy is deferred to the end of the frame, so the old island stays
                // briefly alongside the new one.
                global::UnityEngine.Object.Destroy(islandGameObject);
            }

            islandGameObject = global::UnityEngine.Object.Instantiate(assetWorldMap);
            // Passing false keeps the prefab's local transform, and the next line then overwrites
            // the world position with fixed coordinates, so these are world-space coordinates and
            // not relative to the container.
            islandGameObject.transform.SetParent(worldsGameObject.transform, false);
            islandGameObject.transform.position = new global::UnityEngine.Vector3(-31.0f, 70.0f, -112.0f);

            PvPWorldIsland controller = islandGameObject.RequireComponent<PvPWorldIsland>();
            // The island controller is initialized straight after placement, in the same call that
            // creates it.
            controller.InitializeViewFromCore();
        }

        #endregion
    }
}
