/*
 * Runs the battle playground's drop phase, where heroes are placed and a level layout is chosen
 * before a battle starts. It connects the hero and level settings panels, the hero placement
 * controller and the play and save buttons, and turns their events into signals and
 * PlaygroundService calls. Hero spawn and removal signals keep the stored configuration and the
 * play button's visibility in step. A level change stores the layout and rebuilds the map through
 * SetLayout. InitializeView loads the current configuration's name and layout, refreshes both
 * panels and signals wave preparation before user interaction is enabled.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase;
using ElroRia.RiftWorlds.Audio.Managers;
using ElroRia.RiftWorlds.BattlePlayground.Entities;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals.Flow;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.HeroDrop;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Spawning;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.Waves.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.Tools.BattlePlayground.Components;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Waves;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services.External.api;

namespace ElroRia.RiftWorlds.BattlePlayground
{
    /// <summary>
    /// Core listeners are added in RegisterCore and view listeners in RegisterView, and each group
    /// is removed by its UnRegister counterpart.
    /// </summary>
    public class BattlePlaygroundDropDialog : BattlePhaseDialogBase
    {
        private HeroSettingsController heroSettings;
        private LevelSettingsController levelSettings;

        private BaseButton playButton;
        private BaseInputField configurationNameLabel;
        private BaseButton saveButton;
        private BattleFieldHeroPlacementController placementController;

        protected override void ConfigureSharedComponents()
        {
            base.ConfigureSharedComponents();
            AddSharedComponent(DialogComponentTypes.BackButton, true);
            // The back button's default action is replaced, so going back ends the battle and
            // leaves the playground for the menu.
            GetSharedComponent<MetaLoop.Common.DialogComponents.BackButton>(DialogComponentTypes.BackButton).SetOverrideAction(OnBackButton);
        }

        private void OnBackButton()
        {
            // The battle is quit before the menu scene is requested, and the scene opens with no
            // transition context.
            SignalRegistry.Get<QuitBattleSignal>().Dispatch();
            SignalRegistry<SceneNames, TransitionContext>.Get<OpenSceneSignal>().Dispatch(SceneNames.Menu, null);
        }

        protected override void SetupDialog()
        {
            base.SetupDialog();

            // The components found under these child paths are used by the register methods, by
            // Open and by every handler below.
            heroSettings = GetUIComponent<HeroSettingsController>("UICanvas/HeroSettings");
            levelSettings = GetUIComponent<LevelSettingsController>("UICanvas/LevelSettings");
            playButton = GetUIComponent<BaseButton>("UICanvas/PlayButton");
            configurationNameLabel = GetUIComponent<BaseInputField>("UICanvas/NameInput");
            saveButton = GetUIComponent<BaseButton>("UICanvas/SaveButton");
            placementController = GetUIComponent<BattleFieldHeroPlacementController>("UICanvas/PlacementController");
        }

        protected override void RegisterCore()
        {
            base.RegisterCore();
            SignalRegistry<InternalList<SpawnZoneVO>>.Get<HeroSpawnedSignal>().AddListener(OnHeroesSpawned);
            SignalRegistry<HeroIdVO>.Get<HeroRemovedSignal>().AddListener(OnHeroRemoved);

            // The playground's own hero configuration provider replaces the bound one here.
            // UnRegisterCore does not rebind it.
            ExternalDependenciesRegistry.Rebind<IHeroConfigurationProvider>(new UnityPlaygroundHeroConfigurationProvider());
        }

        protected override void UnRegisterCore()
        {
            base.UnRegisterCore();
            SignalRegistry<InternalList<SpawnZoneVO>>.Get<HeroSpawnedSignal>().RemoveListener(OnHeroesSpawned);
            SignalRegistry<HeroIdVO>.Get<HeroRemovedSignal>().RemoveListener(OnHeroRemoved);
        }

        protected override void RegisterView()
        {
            base.RegisterView();
            placementController.Register();
            playButton.AddPressedListener(OnPlayPressed);
            saveButton.AddPressedListener(OnSavePressed);
            heroSettings.Register();
            levelSettings.Register();
            // The panels are registered before these subscriptions are made, and UnRegisterView
            // removes them in the same order.
            heroSettings.OnSettingsUpdated += OnHeroSettingsUpdated;
            levelSettings.OnSettingsUpdated += OnLevelSettingsUpdated;
        }

        protected override void UnRegisterView()
        {
            base.UnRegisterView();
            placementController.UnRegister();
            // This removes every pressed listener on these buttons, not only the ones RegisterView
            // added.
            playButton.RemoveAllPressedListeners();
            saveButton.RemoveAllPressedListeners();
            heroSettings.UnRegister();
            levelSettings.UnRegister();
            heroSettings.OnSettingsUpdated -= OnHeroSettingsUpdated;
            levelSettings.OnSettingsUpdated -= OnLevelSettingsUpdated;
        }

        public override void Open()
        {
            // levelSettings.Initialize looks up the selector that its Register and Refresh use, so
            // it runs before base.Open.
            placementController.Initialize();
            levelSettings.Initialize();
            base.Open();
        }

        /// <summary>
        /// The dialog keeps no copy of the stars and level. It only forwards them as a playground
        /// signal.
        /// </summary>
        private void OnHeroSettingsUpdated(int stars, int level)
        {
            SignalRegistry<int, int>.Get<UpdatePlaygroundLevelSettingsSignal>().Dispatch(stars, level);
        }

        private void OnLevelSettingsUpdated(int level)
        {
            // The layout id is first stored in the playground configuration and then used to
            // rebuild the map.
            ServiceRegistry.Get<PlaygroundService>().SetLevelLayout(level);
            SetLayout(level);
        }

        protected override void InitializeView()
        {
            // The configuration name may be null, and it is shown as an empty field in that case.
            string currentName = ModelRegistry.Get<PlaygroundModel>().CurrentConfiguration.Name;
            configurationNameLabel.Text = currentName ?? string.Empty;
            SetLayout(ModelRegistry.Get<PlaygroundModel>().CurrentConfiguration.LevelLayout);
            heroSettings.Refresh();
            levelSettings.Refresh();
            // The layout and both panels are set up before the wave preparation and
            // playground-entered signals go out.
            SignalRegistry.Get<PrepareForWaveSignal>().Dispatch();
            SignalRegistry.Get<EnteredPlaygroundBattleSignal>().Dispatch();
            SetUserInteractionEnabled(true);
            UpdatePlayButton();
        }

        private void OnHeroesSpawned(InternalList<SpawnZoneVO> heroes)
        {
            // Visibility is read from BattleService.CanStartBattle, and then the spawn zones are
            // added to the playground configuration.
            UpdatePlayButton();
            ServiceRegistry.Get<PlaygroundService>().AddHeroes(heroes);
        }

        private void OnHeroRemoved(HeroIdVO vo)
        {
            UpdatePlayButton();
            ServiceRegistry.Get<PlaygroundService>().RemoveHero(vo);
        }

        private void UpdatePlayButton()
        {
            // When no battle can start, the play button is hidden rather than disabled.
            playButton.gameObject.SetActive(ServiceRegistry.Get<BattleService>().CanStartBattle);
        }

        /// <summary>
        /// The playground's wave set becomes a single wave built from the layout index. For
        /// example, index 3 sends the read-only list [PlaygroundWaveEntity(3)]. The map is then
        /// updated, the drop camera is turned on and the level is rebuilt.
        /// </summary>
        private void SetLayout(int index)
        {
            IWaveEntity newLayout = new PlaygroundWaveEntity(index);

            IWaveEntity[] collection = new IWaveEntity[]
            {
                newLayout
            };
            SignalRegistry<IReadyOnlyList<IWaveEntity>>.Get<SetWavesSignal>().Dispatch(collection.AsReadOnly());

            battleUIMediator.UpdateMap();
            battleUIMediator.ActivateDropCamera();

            SignalRegistry.Get<RebuildLevelSignal>().Dispatch();
        }

        private void OnPlayPressed()
        {
            // Audio is faded, a global trigger is started, the selection is reset and the intro
            // text dialog is opened, all before the battle-start signal is sent.
            BattleAudioManager.Instance.FadeAll();
            BattleTriggerHelper.GlobalStartTrigger("CONST_AllPersistantEffects");
            SignalRegistry.Get<SelectionResetSignal>().Dispatch();
            SignalRegistry<DialogNames,TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.BattleIntroText, new TransitionContext(false));
            SignalRegistry.Get<BattleStartSuccessSignal>().Dispatch();
        }

        private void OnSavePressed()
        {
            // A null or empty name shows a popup and nothing is saved.
            if (string.IsNullOrEmpty(configurationNameLabel.Text))
            {
                SignalRegistry<PopupDataVO>.Get<ShowPopupSignal>().Dispatch(
                    new PopupDataVO
                    {
                        Title = "No name set",
                        Text = "You have to set a name to be able to save!"
                    }
                    );
            }
            else
            {
                // The typed name is written before SaveCurrent, so the saved configuration carries
                // it.
                ServiceRegistry.Get<PlaygroundService>().SetConfigurationName(configurationNameLabel.Text);
                ServiceRegistry.Get<PlaygroundService>().SaveCurrent();
            }
        }
    }
}
