/*
 * Boot MonoBehaviour that drives the client from launch to the first screen. Awake prepares
 * everything that needs no server: engine callbacks, thread dispatch, provider bindings,
 * request-handling services, language, tracking, audio and development prefabs. Start attaches
 * handlers to the version, login and completion signals and begins connecting. From then on each
 * step starts from the previous step's callback or signal: Connect, CheckVersion, Login,
 * LoadPlayerData, then tutorial resume or the Home scene. OnDestroy detaches every handler, so a
 * destroyed initializer stops reacting to these shared signals.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.Core.Tracking;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Utils;
using ElroRia.RiftWorlds.Audio;
using ElroRia.RiftWorlds.Audio.Managers;
using ElroRia.RiftWorlds.Balancing;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Core.Payments;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.Core.Tracking;
using ElroRia.RiftWorlds.CoreLoop.Camera;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.Helpers;
using ElroRia.RiftWorlds.Helpers.Network;
using ElroRia.RiftWorlds.Helpers.Platform;
using ElroRia.RiftWorlds.Helpers.Version;
using ElroRia.RiftWorlds.RiftWorldsClient.Account.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Account.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.GameModes.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Payments.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Payments.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Payments.Service.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Balancing.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Services.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Rating.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Initialization.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.External;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.News.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Platform.External;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Settings.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Services.Externals.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Tracking.External;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.ToastPopup;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.Version.External;
using ElroRia.RiftWorlds.RiftWorldsClient.VersionCheck.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.Helpers.Pooling;
using System.Linq;
using ElroRia.RiftWorlds.MetaLoop.Tutorial;
using UnityEngine;
using GameLocalization = ElroRia.RiftWorlds.MetaLoop.Localization;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Initialization
{
    /// <summary>
    /// The game's start, on the first scene's boot object beside its PersistenceChecker. It routes the log
    /// to the engine, binds the external providers, then connects, checks the version, logs in and loads
    /// the player's data, each step on the signal of the one before, and finally takes the tutorials to
    /// where the player left off and opens the Home scene with the home screen, unless a tutorial opens its
    /// own first screen.
    /// </summary>
    public class GameInitializer : MonoBehaviour
    {
        /// <summary>
        /// Obtained in Awake and used by every later step; Unity runs Awake before Start on the
        /// same object, so Start can rely on it.
        /// </summary>
        private RiftWorldsClientService client;
        /// <summary>
        /// Found in Start and possibly null; in that case version-check handling logs in without
        /// reading any cheat options.
        /// </summary>
        private ServerCheats serverCheats;

        private void Awake()
        {
            // Runs first, ahead of every service and provider set up below.
            UnityCallbackSetup.Setup();
            // Getting the service creates it here, during Awake, instead of at some later first
            // use.
            ServiceRegistry.Get<ThreadDispatcherService>();
            // Must come before StartTracking, which reads tracking providers bound here.
            BindExternalDependencies();
            CreateRequestHandlers();
            // The language is taken from saved settings before any screen opens, so the first
            // texts already use it.
            GameLocalization.Instance.SetLanguage(ServiceRegistry.Get<SettingsService>().GetLanguageSetting());
            StartTracking();
            // The audio managers are ready here, well before OnHomeSceneLoaded asks MusicManager
            // to play the meta track.
            MusicManager.Instance.Initialize();
            AmbienceManager.Instance.Initialize();
            client = ServiceRegistry.Get<RiftWorldsClientService>();
            SpawnDevelopmentPrefabs();
        }

        /// <summary>
        /// In a development build, the boot object also carries its debug and QA prefabs (the overlays with
        /// the build's and the server's facts, the frame rate and memory, the signal wiring), spawned as its
        /// children like the persistent ones.
        /// </summary>
        private void SpawnDevelopmentPrefabs()
        {
            // Debug.isDebugBuild is false in release builds, which therefore spawn nothing here.
            if (!Debug.isDebugBuild)
            {
                return;
            }
            // Requires a PersistenceChecker on this same object; Start reads it again for
            // ConnectToServerOnStartup.
            PersistenceChecker persistence = GetComponent<PersistenceChecker>();
            // Debug prefabs are spawned before QA prefabs, all as children of this object's
            // transform.
            foreach (GameObject prefab in persistence.DebugPrefabs.Concat(persistence.QAPrefabs))
            {
                prefab.Spawn(transform).name = prefab.name;
            }
        }

        private void Start()
        {
            // Looked up in Start, when every child spawned in Awake already exists, so a
            // ServerCheats on a spawned development prefab is found too.
            serverCheats = GetComponentInChildren<ServerCheats>();
            // All three handlers listen before Connect is called, so no signal of the sequence can
            // be raised ahead of its handler.
            SignalRegistry.Get<VersionCheckPassedSignal>().AddListener(OnVersionCheckPassed);
            SignalRegistry.Get<LoginSuccessfulSignal>().AddListener(OnLoginSuccessful);
            SignalRegistry.Get<OnInitializationSequenceCompleteSignal>().AddListener(OnInitializationSequenceComplete);

            // With connecting turned off, nothing here starts the sequence, though the handlers
            // stay attached and still react if the signals fire.
            if (!GetComponent<PersistenceChecker>().ConnectToServerOnStartup)
            {
                Log.Info(LogCategory.CORE, "Not connecting to the game server on startup.");
                return;
            }
            Log.Info(LogCategory.CORE, "Connecting to the game server.");
            // OnConnected is handed over as a callback instead of being attached to a signal.
            client.Connect(OnConnected);
        }

        private void OnDestroy()
        {
            // Detaches every handler this object may have attached, including OnHomeSceneLoaded,
            // which is attached only when no tutorial opens the first screen.
            SignalRegistry.Get<VersionCheckPassedSignal>().RemoveListener(OnVersionCheckPassed);
            SignalRegistry.Get<LoginSuccessfulSignal>().RemoveListener(OnLoginSuccessful);
            SignalRegistry.Get<OnInitializationSequenceCompleteSignal>().RemoveListener(OnInitializationSequenceComplete);
            SignalRegistry.Get<SceneAsynchronouslyLoadedSignal>().RemoveListener(OnHomeSceneLoaded);
        }

        /// <summary>
        /// Each interface read elsewhere through ExternalDependenciesRegistry.Get is bound here to
        /// one Unity implementation, such as ITimeScaleProvider for PauseBattleAction or
        /// IHeroProgressionConfigurationProvider for HeroStatsService. A new provider interface
        /// needs its binding added here before anything reads it.
        /// </summary>
        private static void BindExternalDependencies()
        {
            ExternalDependenciesRegistry.Bind<IServerEndpointProvider>(new UnityServerEndpointProvider());
            ExternalDependenciesRegistry.Bind<IPlatformProvider>(new UnityPlatformProvider());
            ExternalDependenciesRegistry.Bind<IExternalNavigationProvider>(new UnityExternalNavigationProvider());
            ExternalDependenciesRegistry.Bind<IVersionInformationProvider>(new UnityVersionInformationProvider());
            ExternalDependenciesRegistry.Bind<IAssetPathProvider<DialogNames>>(new UnityDialogPrefabPathProvider());
            ExternalDependenciesRegistry.Bind<IAssetPathProvider<PopupNames>>(new UnityPopupPrefabPathProvider());
            ExternalDependenciesRegistry.Bind<IAssetPathProvider<SceneNames>>(new UnityScenePathProvider());
            ExternalDependenciesRegistry.Bind<INewsConfigurationProvider>(new UnityNewsConfigurationProvider());
            ExternalDependenciesRegistry.Bind<IHeroConfigurationProvider>(new UnityHeroConfigurationProvider());
            // HeroStatsService takes its attribute modifier from this binding.
            ExternalDependenciesRegistry.Bind<IHeroProgressionConfigurationProvider>(new UnityHeroProgressionConfigurationProvider());
            ExternalDependenciesRegistry.Bind<ISkillConfigurationProvider>(new UnitySkillConfigurationProvider());
            ExternalDependenciesRegistry.Bind<IPlayerProgressionConfigurationProvider>(new UnityPlayerProgressionConfigurationProvider());
            ExternalDependenciesRegistry.Bind<IContentGateConfigurationProvider>(new UnityContentGateConfigurationProvider());
            ExternalDependenciesRegistry.Bind<IQuestConfigurationProvider>(new UnityQuestConfigurationProvider());
            ExternalDependenciesRegistry.Bind<IQuestGuideResolverProvider>(new UnityQuestGuideResolverProvider());
            ExternalDependenciesRegistry.Bind<IRewardConfigurationProvider>(new UnityRewardConfigurationProvider());
            ExternalDependenciesRegistry.Bind<IShopConfigurationProvider>(new UnityShopConfigurationProvider());
            // InGameStoreConfigurationService reads the store configuration through this binding
            // on every call.
            ExternalDependenciesRegistry.Bind<IInGameStoreConfigurationProvider>(new UnityInGameStoreConfigurationProvider());
            ExternalDependenciesRegistry.Bind<IPaymentConfigurationProvider>(new UnityPaymentConfigurationProvider());
            ExternalDependenciesRegistry.Bind<IPaymentsProvider>(new UnityPaymentsProvider());
            ExternalDependenciesRegistry.Bind<IGachaConfigurationProvider>(new UnityGachaConfigurationProvider());
            ExternalDependenciesRegistry.Bind<IChestConfigurationProvider>(new UnityChestConfigurationProvider());
            ExternalDependenciesRegistry.Bind<ILayerProvider>(new UnityLayerProvider());
            // PauseBattleAction pauses and resumes battle time through this binding.
            ExternalDependenciesRegistry.Bind<ITimeScaleProvider>(new UnityTimeScaleProvider());
            ExternalDependenciesRegistry.Bind<IBattleSystemConfigurationProvider>(new UnitySkillSystemConfigurationProvider());
            // Battles, locations and worlds are served as read-only lists by these three
            // providers.
            ExternalDependenciesRegistry.Bind<IBattleConfigurationProvider>(new UnityBattleConfigurationProvider());
            ExternalDependenciesRegistry.Bind<IBattleLocationConfigurationProvider>(new UnityBattleLocationConfigurationProvider());
            ExternalDependenciesRegistry.Bind<IWorldConfigurationProvider>(new UnityWorldConfigurationProvider());
            ExternalDependenciesRegistry.Bind<IZoneConfigurationProvider>(new UnityZoneConfigurationProvider());
            ExternalDependenciesRegistry.Bind<IPvEWorldConfigurationProvider>(new UnityPvEWorldConfigurationProvider());
            ExternalDependenciesRegistry.Bind<IPvPConfigurationProvider>(new UnityPvPConfigurationProvider());
            ExternalDependenciesRegistry.Bind<ICameraProvider>(new UnityCameraProvider());
            ExternalDependenciesRegistry.Bind<ICameraPriorityConfigurationProvider>(new UnityCameraPriorityConfigurationProvider());
            // BattleLayoutConfigurationService copies its layouts from this binding on each call.
            ExternalDependenciesRegistry.Bind<IBattleLayoutConfigurationProvider>(new UnityBattleLayoutConfigurationProvider());
            ExternalDependenciesRegistry.Bind<IGridConfigurationProvider>(new UnityGridConfigurationProvider());
            ExternalDependenciesRegistry.Bind<IMoveSpeedConfigurationProvider>(new UnityMoveSpeedConfigurationProvider());
            ExternalDependenciesRegistry.Bind<ITutorialConfigurationProvider>(new UnityTutorialConfigurationProvider());
            ExternalDependenciesRegistry.Bind<ITutorialStepsProvider>(new UnityTutorialStepsProvider());
            ExternalDependenciesRegistry.Bind<IPointEventConfigurationProvider>(new UnityPointEventConfigurationProvider());
            ExternalDependenciesRegistry.Bind<IPrimeDayConfigurationProvider>(new UnityPrimeDayConfigurationProvider());
            // These three tracking providers are read by StartTracking and OnLoginSuccessful.
            ExternalDependenciesRegistry.Bind<ITrackingProvider>(new UnityTrackingProvider());
            ExternalDependenciesRegistry.Bind<ITuneTrackingProvider>(new TuneTrackingProvider());
            ExternalDependenciesRegistry.Bind<INanigansProvider>(new NanigansProvider());
            ExternalDependenciesRegistry.Bind<IRuneSetConfigurationProvider>(new UnityRuneSetConfigurationProvider());
            ExternalDependenciesRegistry.Bind<IRuneUpgradeConfigurationProvider>(new UnityRuneUpgradeConfigurationProvider());
            ExternalDependenciesRegistry.Bind<IRuneUnequipCostsConfigurationProvider>(new UnityRuneUnequipCostsConfigurationProvider());
            ExternalDependenciesRegistry.Bind<IRuneDropConfigConfigurationProvider>(new UnityRuneDropConfigConfigurationProvider());
            ExternalDependenciesRegistry.Bind<IRuneSellCostsSetConfigurationProvider>(new UnityRuneSellCostsSetConfigurationProvider());
            ExternalDependenciesRegistry.Bind<IRuneSellCostsPositionFactorConfigurationProvider>(new UnityRuneSellCostsPositionFactorConfigurationProvider());
            ExternalDependenciesRegistry.Bind<IRuneSellCostsStarGradeFactorConfigurationProvider>(new UnityRuneSellCostsStarGradeFactorConfigurationProvider());
            ExternalDependenciesRegistry.Bind<IRuneSellCostsStatusFactorConfigurationProvider>(new UnityRuneSellCostsStatusFactorConfigurationProvider());
        }

        /// <summary>
        /// Creates the services that answer request signals, so they listen before any screen asks.
        /// </summary>
        private static void CreateRequestHandlers()
        {
            // Each Get runs only for its effect of creating the service; the returned instances
            // are discarded. Because this runs after BindExternalDependencies, any of these
            // services that reads a provider on creation finds it bound.
            ServiceRegistry.Get<EventService>();
            ServiceRegistry.Get<HeroService>();
            ServiceRegistry.Get<TeamPendingChangesService>();
            ServiceRegistry.Get<HeroProgressionService>();
            ServiceRegistry.Get<RuneService>();
            ServiceRegistry.Get<ShopService>();
            ServiceRegistry.Get<InGameStoreService>();
            ServiceRegistry.Get<PaymentsService>();
            ServiceRegistry.Get<GachaService>();
            ServiceRegistry.Get<RewardInboxService>();
            ServiceRegistry.Get<ChestService>();
            ServiceRegistry.Get<QuestService>();
            ServiceRegistry.Get<BattleService>();
            ServiceRegistry.Get<PvEBattleService>();
            ServiceRegistry.Get<PvPService>();
            ServiceRegistry.Get<PvPLeaderboardService>();
            ServiceRegistry.Get<ManaService>();
            ServiceRegistry.Get<CameraService>();
            ServiceRegistry.Get<PlaygroundService>();
            ServiceRegistry.Get<HeroSpawnService>();
            ServiceRegistry.Get<BattleFieldGridService>();
            ServiceRegistry.Get<GridPersistenceService>();
            ServiceRegistry.Get<DamageCalculationService>();
            ServiceRegistry.Get<BattleTimeService>();
            ServiceRegistry.Get<UltimateSkillService>();
            ServiceRegistry.Get<RatingService>();
            ServiceRegistry.Get<ToastPopupService>();
        }

        /// <summary>
        /// Starts the trackers and reports the app's launch; the tracking stand-ins log what they get.
        /// </summary>
        private static void StartTracking()
        {
            // Both providers are initialized before the launch is reported, and long before
            // OnLoginSuccessful hands them the account id.
            ExternalDependenciesRegistry.Get<ITrackingProvider>().Initialize();
            INanigansProvider nanigans = ExternalDependenciesRegistry.Get<INanigansProvider>();
            nanigans.Initialize();
            nanigans.TrackAppLaunch();
        }

        /// <summary>
        /// Reached through the callback passed to Connect; the outcome of CheckVersion arrives as
        /// VersionCheckPassedSignal.
        /// </summary>
        private void OnConnected()
        {
            Log.Info(LogCategory.CORE, "Checking the client version.");
            client.CheckVersion();
        }

        /// <summary>
        /// Stays attached until OnDestroy, unlike OnInitializationSequenceComplete, so it handles
        /// every VersionCheckPassedSignal raised while this object lives.
        /// </summary>
        private void OnVersionCheckPassed()
        {
            Log.Info(LogCategory.CORE, "Version check passed.");
            // Either way, the flow continues to the login check below.
            if (serverCheats != null && serverCheats.CheckForContentUpdates)
            {
                // Content comes in asset bundles, and this build has none to update.
                Log.Info(LogCategory.CORE, "No content updates: the build carries all its content.");
            }
            // Login is skipped only when a ServerCheats exists and turns LoginOnStart off; without
            // one, a passed version check leads straight to login.
            if (serverCheats != null && !serverCheats.LoginOnStart)
            {
                Log.Info(LogCategory.CORE, "Not logging in on startup.");
                return;
            }
            // Success comes back as LoginSuccessfulSignal, handled by OnLoginSuccessful.
            client.Login();
        }

        private void OnLoginSuccessful()
        {
            Log.Info(LogCategory.CORE, "Logged in; loading the player's data.");
            // The account id is read once, and the same string goes to all three tracking calls
            // below.
            string accountId = ModelRegistry.Get<AccountModel>().AccountVO.Id.ToString();
            INanigansProvider nanigans = ExternalDependenciesRegistry.Get<INanigansProvider>();
            // Setting the user id, tracking the login and starting the second tracker all happen
            // before LoadPlayerData is requested.
            nanigans.SetUserId(accountId);
            nanigans.TrackUserLogin(accountId);
            ExternalDependenciesRegistry.Get<ITuneTrackingProvider>().Initialize(accountId);
            // The end of loading is reported through OnInitializationSequenceCompleteSignal.
            client.LoadPlayerData();
        }

        private void OnInitializationSequenceComplete()
        {
            // Detaches itself first, so a second completion signal resumes no tutorial and opens
            // no Home scene; the removal in OnDestroy then does nothing more.
            SignalRegistry.Get<OnInitializationSequenceCompleteSignal>().RemoveListener(OnInitializationSequenceComplete);
            // The player is fetched only for the log lines below.
            PlayerVO player = ServiceRegistry.Get<PlayerService>().GetCurrentPlayer();
            // Tutorials resume before anything opens, and a true result leaves the first screen to
            // the tutorial.
            if (ResumeTutorial())
            {
                Log.Info(LogCategory.CORE, "Initialization sequence complete for " + player.Name + "; the tutorial opens the first screen.");
                return;
            }
            Log.Info(LogCategory.CORE, "Initialization sequence complete for " + player.Name + ", level " + player.Level + " with " + player.Xp + " XP; opening the Home scene.");
            // The load listener is attached before the scene request is dispatched, so a load that
            // finishes during Dispatch is not missed.
            SignalRegistry.Get<SceneAsynchronouslyLoadedSignal>().AddListener(OnHomeSceneLoaded);
            SignalRegistry<SceneNames, TransitionContext>.Get<OpenSceneSignal>().Dispatch(SceneNames.Home, new TransitionContext(true));
        }

        /// <summary>
        /// Takes each tutorial to the step it goes on from; true when one of them opens the first screen
        /// itself.
        /// </summary>
        private static bool ResumeTutorial()
        {
            // All four hooks run in this fixed order on each call. The results of the first three
            // are ignored, and only EXIT_POINT decides whether the Home scene is skipped.
            TutorialManager tutorial = TutorialManager.Instance;
            tutorial.HandleHook(TutorialHooks.Init);
            tutorial.HandleHook(TutorialHooks.START_POINT);
            tutorial.HandleHook(TutorialHooks.ENTRY_POINT);
            return tutorial.HandleHook(TutorialHooks.EXIT_POINT);
        }

        private void OnHomeSceneLoaded()
        {
            // Detached at once, so later scene loads neither reopen the home screen nor restart
            // the music.
            SignalRegistry.Get<SceneAsynchronouslyLoadedSignal>().RemoveListener(OnHomeSceneLoaded);
            // The home screen opens only once the scene has finished loading, and the meta music
            // starts right after it.
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.HomeScreen, new TransitionContext(true));
            MusicManager.Instance.PlayMusic(MusicTracks.Meta);
        }
    }
}
