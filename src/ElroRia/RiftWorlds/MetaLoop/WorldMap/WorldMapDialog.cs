/*
 * Shows a world map and, when a world is picked, zooms into it and opens a level panel for the
 * chosen game mode; backing out zooms to the full map again. It drives two children, the map
 * container and the level panel, passing the base dialog's register, unregister and init calls on
 * to them. Picking runs OnWorldSelectPressed, then the container's zoom-in callback
 * OnZoomInCompleted, then OpenLevelsPopup; closing runs OnCloseLevelSelectPopup, then
 * OnZoomOutCompleted. Input and the map are switched off when a zoom starts and switched on again
 * in the callbacks. selectedGameMode and targetBattle carry the choice across the asynchronous
 * zoom.
 */
using ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents;
using ElroRia.RiftWorlds.RiftWorldsClient.GameModes.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Dungeon.Entities.api;
using ElroRia.RiftWorlds.MetaLoop.WM;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;

namespace ElroRia.RiftWorlds.MetaLoop.WorldMap
{
    public class WorldMapDialog : BaseDialog
    {
        private WorldMapContainer worldMapContainer;
        private WorldMapLevelPanel levelPanel;

        /// <summary>
        /// Set in OnWorldSelectPressed and read once the zoom-in completes, when OpenLevelsPopup
        /// needs it.
        /// </summary>
        private GameModeTypes selectedGameMode;
        /// <summary>
        /// Battle from the opening context, handed to the level panel once in OpenLevelsPopup and
        /// then cleared, so later panel openings get no preset battle.
        /// </summary>
        private IBattleEntity targetBattle;

        public WorldMapDialog() : base() { }

        protected override void ConfigureSharedComponents()
        {
            base.ConfigureSharedComponents();

            AddSharedComponent(DialogComponentTypes.CurrencyBar, false);
            AddSharedComponent(DialogComponentTypes.TitleBar, false);
            AddSharedComponent(DialogComponentTypes.HomeButton, true);
            AddSharedComponent(DialogComponentTypes.BackButton, true);
            // Starts in map mode: map title, home button shown, back button hidden.
            UpdateSharedComponents(false);

            GetSharedComponent<CurrencyBarController>(DialogComponentTypes.CurrencyBar).Configure(CurrencyBars.PvEShort, true);
            // The back button runs OnBackButton instead of its own default action, so it closes
            // the level panel and zooms out rather than leaving the dialog.
            GetSharedComponent<ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents.BackButton>(DialogComponentTypes.BackButton).SetOverrideAction(new GenericAction(OnBackButton));
        }

        protected override void SetupDialog()
        {
            base.SetupDialog();

            // Both children are found by path here; every later lifecycle method uses them without
            // a null check.
            levelPanel = GetUIComponent<WorldMapLevelPanel>("UICanvas/LevelPanel");
            worldMapContainer = GetUIComponent<WorldMapContainer>("WorldMapContainer");
            worldMapContainer.Setup();
        }

        protected override void RegisterCore()
        {
            base.RegisterCore();
            worldMapContainer.RegisterCore();
            levelPanel.RegisterCore();
        }

        protected override void UnRegisterCore()
        {
            base.UnRegisterCore();
            worldMapContainer.UnRegisterCore();
            levelPanel.UnRegisterCore();
        }

        protected override void RegisterView()
        {
            base.RegisterView();

            worldMapContainer.OnWorldSelectPressed += OnWorldSelectPressed;
            worldMapContainer.RegisterView();

            levelPanel.RegisterView();
            levelPanel.OnClosed += OnLevelPanelClose;
        }

        protected override void UnRegisterView()
        {
            base.UnRegisterView();

            // Mirrors RegisterView; removing the handler keeps it from being added twice when the
            // view is registered again.
            worldMapContainer.OnWorldSelectPressed -= OnWorldSelectPressed;
            worldMapContainer.UnRegisterView();

            levelPanel.UnRegisterView();
            levelPanel.OnClosed -= OnLevelPanelClose;
        }

        protected override void InitializeViewFromCore()
        {
            base.InitializeViewFromCore();
            worldMapContainer.InitializeViewFromCore();
        }

        protected override void InitializeView()
        {
            base.InitializeView();

            // The panel starts hidden and is only shown after a zoom-in completes.
            levelPanel.SetVisible(false);

            WorldMapContext worldMapContext = GetContext<WorldMapContext>();
            // With a context the dialog jumps straight to the battle's world by the same path as a
            // user pick: dungeon battles open in Dungeon mode, all others in PvE.
            if (worldMapContext != null)
            {
                // Stored before the zoom so OpenLevelsPopup can pass it to the panel.
                targetBattle = worldMapContext.Battle;

                if (worldMapContext.Battle is IDungeonBattleEntity)
                {
                    OnWorldSelectPressed(GameModeTypes.Dungeon, worldMapContext.Battle.Location.World.WorldType);
                }
                else
                {
                    OnWorldSelectPressed(GameModeTypes.PvE, worldMapContext.Battle.Location.World.WorldType);
                }
            }
            else
            {
                // Without a context the full map is shown, focused on the player's current PvE
                // world, with input and the map enabled.
                targetBattle = null;

                SetUserInteractionEnabled(true);
                worldMapContainer.SetFocusWorld(GameModeTypes.PvE, ServiceRegistry.Get<PvEProgressService>().GetCurrentPvEWorld().World.WorldType);
                worldMapContainer.ResetCamera();
                worldMapContainer.SetWorldmapEnabled(true);
            }
        }

        private void OpenLevelsPopup(GameModeTypes gameMode)
        {
            UpdateSharedComponents(true);

            levelPanel.Show(gameMode, targetBattle);
            targetBattle = null;
        }

        /// <summary>
        /// Takes the same path as OnLevelPanelClose: hide the panel, then zoom out.
        /// </summary>
        private void OnBackButton()
        {
            levelPanel.Hide();
            OnCloseLevelSelectPopup();
        }

        private void OnLevelPanelClose()
        {
            levelPanel.Hide();
            OnCloseLevelSelectPopup();
        }

        private void OnWorldSelectPressed(GameModeTypes gameMode, Worlds selectedWorld)
        {
            selectedGameMode = gameMode;

            // Only PvE picks update the progress service's current world; Dungeon picks leave it
            // unchanged.
            if (gameMode == GameModeTypes.PvE)
            {
                ServiceRegistry.Get<PvEProgressService>().SetCurrentWorld(selectedWorld);
            }

            UpdateSharedComponents(true);

            // Input stays off until OnZoomInCompleted; the map stays off until OnZoomOutCompleted,
            // so it cannot be used while the level panel is open.
            SetUserInteractionEnabled(false);
            worldMapContainer.SetWorldmapEnabled(false);

            // The zoom target is a UI anchor on the dialog's canvas.
            UnityEngine.RectTransform rectTransform = GetUIComponent<UnityEngine.RectTransform>("UICanvas/IslandZoomPosition");
            worldMapContainer.ZoomToWorld(rectTransform, gameMode, selectedWorld, OnZoomInCompleted);
        }

        private void OnCloseLevelSelectPopup()
        {
            // The container's view is unregistered for the zoom-out and registered again in
            // OnZoomOutCompleted.
            worldMapContainer.UnRegisterView();

            SetUserInteractionEnabled(false);
            UpdateSharedComponents(false);
            worldMapContainer.ZoomToFullMap(OnZoomOutCompleted);
        }

        private void OnZoomInCompleted()
        {
            SetUserInteractionEnabled(true);
            OpenLevelsPopup(selectedGameMode);
        }

        private void OnZoomOutCompleted()
        {
            worldMapContainer.RegisterView();
            worldMapContainer.SetWorldmapEnabled(true);
            SetUserInteractionEnabled(true);
        }

        private void UpdateSharedComponents(bool isLevelSelect)
        {
            // true gives the level-select title and the back button; false gives the map title and
            // the home button.
            string title = isLevelSelect ? "worldselect_levelselect" : "worldselect_title";
            GetSharedComponent<ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents.TitleBar>(DialogComponentTypes.TitleBar).Configure(title, TitleIcons.Map);

            if (isLevelSelect)
            {
                HideSharedComponent(DialogComponentTypes.HomeButton);
                ShowSharedComponent(DialogComponentTypes.BackButton);
            }
            else
            {
                ShowSharedComponent(DialogComponentTypes.HomeButton);
                HideSharedComponent(DialogComponentTypes.BackButton);
            }
        }
    }
}
