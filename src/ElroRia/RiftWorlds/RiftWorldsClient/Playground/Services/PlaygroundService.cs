using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Playground.Services
{
    /// <summary>
    /// The battle playground's setups: the one being played, and the named ones saved on the device (a file
    /// each under Application.persistentDataPath), which are loaded back or deleted by name. The game is in the
    /// playground once its menu opens; a playground battle is set up at the setup's location and that
    /// location's battle scene is opened. It keeps the star value and level its heroes are set to.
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
            battleModel.BattleNature = BattleNatures.AgainstAI;
            battleModel.Phase = BattlePhases.DEPLOY;
            ServiceRegistry.Get<BattlefieldConfigurationService>().CurrentLocation = location;
            SignalRegistry<SceneNames, TransitionContext>.Get<OpenSceneSignal>().Dispatch(location.Scene, new TransitionContext(true));
        }
    }
}
