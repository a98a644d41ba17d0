using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals.Flow;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Spawning;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Playground.Services
{
    /// <summary>
    /// The battle playground's setups: the one being played, and the named ones saved on the device (a file
    /// each under Application.persistentDataPath), which are loaded back or deleted by name. The game is in the
    /// playground once its menu opens; a playground battle is set up at the setup's location and that
    /// location's battle scene is opened. It keeps the star value and level its heroes are set to, and the
    /// heroes placed in the setup, which are placed again when its drop screen opens; the battlefield takes
    /// the setup's layout when the level is rebuilt. A playground fight's end, or quitting it, stops the battle and
    /// leads back to its drop screen with the setup; quitting from the drop screen (its Back) stops it.
    /// </summary>
    public class PlaygroundService
    {
        /// <summary>
        /// The folder under Application.persistentDataPath that keeps the saved setups.
        /// </summary>
        public const string SavedConfigurationsFolder = "Playground";

        public PlaygroundService()
        {
            SignalRegistry.Get<EnteredPlaygroundSignal>().AddListener(OnEnteredPlayground);
            SignalRegistry.Get<StartPlaygroundBattleSignal>().AddListener(OnStartPlaygroundBattle);
            SignalRegistry<int, int>.Get<UpdatePlaygroundLevelSettingsSignal>().AddListener(OnLevelSettingsUpdated);
            SignalRegistry.Get<RebuildLevelSignal>().AddListener(OnRebuildLevel);
            SignalRegistry.Get<EnteredPlaygroundBattleSignal>().AddListener(OnEnteredPlaygroundBattle);
            SignalRegistry.Get<QuitBattleSignal>().AddListener(OnQuitBattle);
            SignalRegistry<Teams>.Get<BattleEndSuccessSignal>().AddListener(winner => OnQuitBattle());
        }

        /// <summary>
        /// The names of the saved setups, in order.
        /// </summary>
        public string[] GetSavedConfigurations()
        {
            if (!Directory.Exists(Folder))
            {
                return new string[0];
            }
            return Directory.GetFiles(Folder, "*.json").Select(Path.GetFileNameWithoutExtension).OrderBy(name => name, StringComparer.Ordinal).ToArray();
        }

        public void SetCurrentLocation(IBattleLocationEntity location)
        {
            ModelRegistry.Get<PlaygroundModel>().CurrentConfiguration.LocationId = ((BattleLocationConfigurationVO)location).Id;
        }

        /// <summary>
        /// Makes the saved setup of the name the current one.
        /// </summary>
        public void LoadToCurrent(string name)
        {
            ModelRegistry.Get<PlaygroundModel>().CurrentConfiguration = JsonSerializer.Deserialize<PlaygroundConfigurationVO>(File.ReadAllText(FileOf(name)));
        }

        public void SetConfigurationName(string name)
        {
            ModelRegistry.Get<PlaygroundModel>().CurrentConfiguration.Name = name;
        }

        public void SetLevelLayout(int layoutId)
        {
            ModelRegistry.Get<PlaygroundModel>().CurrentConfiguration.LevelLayout = layoutId;
        }

        /// <summary>
        /// Keeps the heroes placed in the current setup, with the star value and level they were placed at.
        /// </summary>
        public void AddHeroes(InternalList<SpawnZoneVO> zones)
        {
            HeroSpawnService heroSpawnService = ServiceRegistry.Get<HeroSpawnService>();
            for (int i = 0; i < zones.Count; i++)
            {
                HeroAdapter hero = heroSpawnService.GetHero<HeroAdapter>(zones[i].InGameId);
                ModelRegistry.Get<PlaygroundModel>().CurrentConfiguration.Heroes.Add(new PlaygroundHeroVO
                {
                    InGameId = hero.InGameId,
                    ConfigurationId = hero.ConfigurationId,
                    StarValue = hero.StarValue,
                    Level = hero.Level,
                    X = zones[i].Cells[0].X,
                    Y = zones[i].Cells[0].Y
                });
            }
        }

        public void RemoveHero(HeroIdVO hero)
        {
            ModelRegistry.Get<PlaygroundModel>().CurrentConfiguration.Heroes.RemoveAll(placed => placed.InGameId == hero.InGameId);
        }

        /// <summary>
        /// Saves the current setup under its name, over a saved one of the same name.
        /// </summary>
        public void SaveCurrent()
        {
            PlaygroundConfigurationVO configuration = ModelRegistry.Get<PlaygroundModel>().CurrentConfiguration;
            Directory.CreateDirectory(Folder);
            File.WriteAllText(FileOf(configuration.Name), JsonSerializer.Serialize(configuration));
        }

        public void DeleteConfiguration(string name)
        {
            File.Delete(FileOf(name));
        }

        private static string Folder
        {
            get { return Path.Combine(UnityEngine.Application.persistentDataPath, SavedConfigurationsFolder); }
        }

        private static string FileOf(string name)
        {
            return Path.Combine(Folder, name + ".json");
        }

        private void OnLevelSettingsUpdated(int stars, int level)
        {
            PlaygroundModel model = ModelRegistry.Get<PlaygroundModel>();
            model.CurrentStars = stars;
            model.CurrentLevel = level;
        }

        /// <summary>
        /// A setup not given a layout yet keeps the location's own.
        /// </summary>
        private void OnRebuildLevel()
        {
            int layoutId = ModelRegistry.Get<PlaygroundModel>().CurrentConfiguration.LevelLayout;
            BattleLayoutVO layout = ServiceRegistry.Get<BattleLayoutConfigurationService>().GetAllConfigurations().Find(candidate => candidate.Id == layoutId);
            if (layout != null)
            {
                BattleFieldScene.Current.SetLayout(layout);
            }
        }

        /// <summary>
        /// Places the setup's heroes on their cells again; each is kept anew once it stands there.
        /// </summary>
        private void OnEnteredPlaygroundBattle()
        {
            PlaygroundConfigurationVO configuration = ModelRegistry.Get<PlaygroundModel>().CurrentConfiguration;
            List<PlaygroundHeroVO> heroes = new List<PlaygroundHeroVO>(configuration.Heroes);
            configuration.Heroes.Clear();
            BattleFieldGridService gridService = ServiceRegistry.Get<BattleFieldGridService>();
            foreach (PlaygroundHeroVO hero in heroes)
            {
                HeroConfigurationVO heroConfiguration = ServiceRegistry.Get<HeroConfigurationService>().GetHeroConfiguration(hero.ConfigurationId);
                SpawnZoneVO zone = gridService.GetClosestFreeZone(new Cell(hero.X, hero.Y), heroConfiguration.Balancing.GridRows, heroConfiguration.Balancing.GridColumns);
                zone.HeroId = hero.ConfigurationId;
                SignalRegistry<SpawnHeroFromDataVO>.Get<SpawnHeroFromDataSignal>().Dispatch(new SpawnHeroFromDataVO(zone, hero.ConfigurationId, hero.StarValue, hero.Level, gridService.TeamForSpawnZone(zone)));
            }
        }

        private void OnQuitBattle()
        {
            if (ModelRegistry.Get<PlaygroundModel>().IsInPlayground)
            {
                bool fought = ModelRegistry.Get<BattleModel>().Phase != BattlePhases.DEPLOY;
                SignalRegistry.Get<StopBattleSignal>().Dispatch();
                if (fought)
                {
                    OnStartPlaygroundBattle();
                }
            }
        }

        private void OnEnteredPlayground()
        {
            ModelRegistry.Get<PlaygroundModel>().IsInPlayground = true;
        }

        /// <summary>
        /// A playground battle is fought against no set waves: its placing begins at the setup's location,
        /// whose battle scene opens.
        /// </summary>
        private void OnStartPlaygroundBattle()
        {
            IBattleLocationEntity location = ServiceRegistry.Get<BattleLocationService>().GetLocation(ModelRegistry.Get<PlaygroundModel>().CurrentConfiguration.LocationId);
            BattleModel battleModel = ModelRegistry.Get<BattleModel>();
            battleModel.BattleWorld = location.World;
            battleModel.BattleNature = BattleNatures.AgainstAI;
            battleModel.Phase = BattlePhases.DEPLOY;
            ServiceRegistry.Get<BattlefieldConfigurationService>().CurrentLocation = location;
            SignalRegistry<SceneNames, TransitionContext>.Get<OpenSceneSignal>().Dispatch(location.Scene, new TransitionContext(true));
        }
    }
}
