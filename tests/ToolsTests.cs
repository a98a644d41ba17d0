using System.Collections.Generic;
using System.IO;
using System.Linq;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager;
using ElroRia.RiftWorlds.Assets.Tools.SkillEditor.Scripts;
using ElroRia.RiftWorlds.BattlePlayground.Entities;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals.Cheats;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Cheats;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Waves;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Signals;
using RiftWorldsServer;
using ElroRia.RiftWorlds.RiftWorldsClient.Waves.Model;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.Helpers.Network;
using ElroRia.RiftWorlds.RiftWorldsClient.Account.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using Opencoding.Console;
using UnityEngine;
using Xunit;

/// <summary>
/// The developers' and testers' tools: the battle playground, the QA overlays and the debug console.
/// </summary>
public class ToolsTests
{
    private const string Menu = "BattlePlaygroundMenu/UICanvas/";
    private const string Editor = "SkillEditor/UICanvas/";
    private const string Drop = "BattlePlaygroundDropDialog(Clone)/UICanvas/";

    /// <summary>
    /// Starts the game with no playground setups saved on the device, as a fresh install has it.
    /// </summary>
    private static StartedGame StartWithoutSavedSetups()
    {
        string folder = Path.Combine(Application.persistentDataPath, PlaygroundService.SavedConfigurationsFolder);
        if (Directory.Exists(folder))
        {
            Directory.Delete(folder, true);
        }
        return new StartedGame(StartedGame.SeasonedPlayerDevice);
    }

    /// <summary>
    /// Saves a setup as the playground's drop screen does: its name typed, then Save.
    /// </summary>
    private static void Save(string name, int locationId, int layout)
    {
        PlaygroundService playground = ServiceRegistry.Get<PlaygroundService>();
        playground.SetCurrentLocation(ServiceRegistry.Get<BattleLocationService>().GetLocation(locationId));
        playground.SetLevelLayout(layout);
        playground.SetConfigurationName(name);
        playground.SaveCurrent();
    }

    /// <summary>
    /// Nothing in the game's screens opens the playground's menu scene: the start's scene command opens it by its
    /// name, as the drop screen's Back does.
    /// </summary>
    private static void OpenMenu(StartedGame game)
    {
        game.Run("scene Menu");
        game.Run("wait 1");
    }

    [Fact]
    public void ThePlaygroundMenuListsLocationsAndSavedSetupsAndALoadedSetupOpensItsBattleScene()
    {
        using (StartedGame game = StartWithoutSavedSetups())
        {
            Save("ambush", 1, 2);
            Save("siege", 1, 1);
            OpenMenu(game);

            string[] screen = game.Run("screen");
            Assert.True(ModelRegistry.Get<PlaygroundModel>().IsInPlayground);
            Assert.Contains(Menu + "Levels/Content/LocationButton(Clone)/Label \"Rift Meadow\"", screen);
            Assert.Contains(Menu + "ConfigContainer/ConfigurationDropdown [dropdown \"ambush\"]", screen);

            game.Run("click " + Menu + "ConfigContainer/DeleteButton");
            Assert.Contains(Menu + "ConfigContainer/ConfigurationDropdown [dropdown \"siege\"]", game.Run("screen"));
            game.Run("click " + Menu + "ConfigContainer/LoadButton");
            game.Run("wait 1");

            Assert.Equal(new[] { "siege" }, ServiceRegistry.Get<PlaygroundService>().GetSavedConfigurations());
            Assert.Equal("siege", ModelRegistry.Get<PlaygroundModel>().CurrentConfiguration.Name);
            Assert.Equal(1, ModelRegistry.Get<PlaygroundModel>().CurrentConfiguration.LevelLayout);
            Assert.Equal(SceneNames.DEV_battle_scene, UIManager.Instance.CurrentSceneState);
            Assert.Equal("Rift Meadow", ServiceRegistry.Get<BattlefieldConfigurationService>().CurrentLocation.Name);
        }
    }

    [Fact]
    public void WithoutSavedSetupsLoadAndDeleteAreOffAndAPickedLocationOpensItsBattleScene()
    {
        using (StartedGame game = StartWithoutSavedSetups())
        {
            OpenMenu(game);
            string[] screen = game.Run("screen");
            Assert.Contains(Menu + "ConfigContainer/LoadButton [image Sprites/Playground/LoadButton] [button disabled]", screen);
            Assert.Contains(Menu + "ConfigContainer/DeleteButton [image Sprites/Playground/DeleteButton] [button disabled]", screen);

            game.Run("click " + Menu + "Levels/Content/LocationButton(Clone)");
            game.Run("wait 1");
            Assert.Equal(SceneNames.DEV_battle_scene, UIManager.Instance.CurrentSceneState);
            Assert.Null(ModelRegistry.Get<PlaygroundModel>().CurrentConfiguration.Name);
        }
    }

    [Fact]
    public void APlaygroundSetupsLayoutAndHeroesComeBackOnItsDropScreenAndItsBattleIsFoughtWithTheChosenLevel()
    {
        using (StartedGame game = StartWithoutSavedSetups())
        {
            // A setup saved with an enemy on the far half (column 8 of the 4 + 4 + 4 columns).
            ModelRegistry.Get<PlaygroundModel>().CurrentConfiguration.Heroes.Add(new PlaygroundHeroVO { ConfigurationId = 1, StarValue = 1, Level = 1, X = 8, Y = 2 });
            Save("duel", 1, 2);
            OpenMenu(game);
            game.Run("click " + Menu + "ConfigContainer/LoadButton");
            game.Run("wait 2");
            string[] screen = game.Run("screen");
            Assert.Contains(Drop + "LevelSettings/LevelSelector/ConfigNameText \"Narrow pass\"", screen);
            Assert.Equal("NarrowPass(Clone)", BattleFieldScene.Current.GetCurrentConfiguration().name);
            Assert.Equal(1, ServiceRegistry.Get<HeroSpawnService>().GetSpawnedHeroesCount(Teams.Enemy));

            game.Run("click " + Drop + "HeroSettings/LevelSelector/PlusTenButton");
            game.Run("drag " + Drop + "HeroBar/HeroesScroll/Content/HeroCell(Clone)#3 " + Drop + "Battlefield");
            Assert.Contains(Drop + "HeroBar/HeroesScroll/Content/HeroCell(Clone)#3/Panel/Level/LevelText \"10\"", game.Run("screen"));
            PlaygroundHeroVO placed = ModelRegistry.Get<PlaygroundModel>().CurrentConfiguration.Heroes[1];
            Assert.Equal(new[] { 3, 10 }, new[] { placed.ConfigurationId, placed.Level });

            game.Run("click " + Drop + "PlayButton");
            for (int i = 0; i < 60 && ModelRegistry.Get<BattleModel>().Phase != BattlePhases.BattleResultReceived; i++)
            {
                game.Run("wait 1");
            }
            Assert.Equal(Teams.Player, ServiceRegistry.Get<BattleService>().WonLastBattle);
            Assert.Equal(SceneNames.DEV_battle_scene, UIManager.Instance.CurrentSceneState);
        }
    }

    [Fact]
    public void TheSkillEditorCastsTheChosenSkillOfTheChosenHeroAtItsDummyAndPauses()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            // The skill editor is a scene of its own, which the game does not name: the start opens it as the engine does.
            game.Run("scene SkillEditor");
            game.Run("wait 1");
            game.Run("click " + Editor + "HeroSelection/List/HeroEntry(Clone)");
            game.Run("wait 0.5");
            string[] screen = game.Run("screen");
            Assert.Contains(Editor + "SkillSelection/HeroName \"Aldric\"", screen);
            Assert.Contains(Editor + "SkillSelection/List/SkillEntry(Clone)/Name \"Shield Wall\"", screen);
            Assert.DoesNotContain(screen, line => line.StartsWith("Boot/TestingInformation"));

            game.Run("click " + Editor + "SkillSelection/List/SkillEntry(Clone)");
            SkillEditorController editor = SkillEditorController.Instance;
            Assert.Equal(3, editor.ExecutingSkillId);
            Assert.Same(editor.TargetAdapter, editor.AttackerAdapter.CurrentTarget);
            for (int i = 0; i < 20 && editor.IsExecutingSkill; i++)
            {
                game.Run("wait 0.5");
            }
            Assert.Equal(-1, editor.ExecutingSkillId);
            Assert.True(editor.TargetAdapter.IsAlive);

            game.Run("click " + Editor + "TimeScale/PauseButton");
            Assert.Equal(0f, Time.timeScale);
        }
    }

    [Fact]
    public void TheDebugConsolesCheatHidesTheFightScreenAndIsKept()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            PvETests.OpenFirstLevel(game);
            game.Run("click BattleSetupDialog(Clone)/UICanvas/BottomBar/StartButton");
            game.Run("wait 3");
            PvETests.DropHeroes(game, 3);
            game.Run("click DropPhaseDialog(Clone)/UICanvas/PlayButton");
            game.Run("wait 0.5");
            Assert.Contains(game.Run("screen"), line => line.StartsWith("FightPhaseDialog(Clone)/UICanvas/"));

            // Nothing in the game's screens sends the cheat: the debug console's cheat does, as here.
            SignalRegistry<bool>.Get<HideFightPhaseUICheatSignal>().Dispatch(true);
            Assert.DoesNotContain(game.Run("screen"), line => line.StartsWith("FightPhaseDialog(Clone)/"));
            // Kept, so a fight screen opened anew opens hidden.
            Assert.True(ModelRegistry.Get<BattleCheatModel>().HideFightPhaseUI);
        }
    }

    [Fact]
    public void TheFinishTutorialCheatEndsTheRunningTutorialOnTheServer()
    {
        using (StartedGame game = new StartedGame("seed-device-4"))
        {
            Assert.Contains(game.Run("screen"), line => line.StartsWith("Boot/TutorialManager/"));
            SignalRegistry<TutorialGroups>.Get<FinishTutorialCheatSignal>().Dispatch(TutorialGroups.InitialTutorial);
            game.Run("wait 2");
        }
        PlayerStore server = new PlayerStore(SeedData.Load(GameServer.DefaultDataFile), GameServer.DefaultStateFile);
        Assert.True(server.Players.First(player => player.DeviceId == "seed-device-4").Profile.TutorialFinished);
    }

    [Fact]
    public void TheQAOverlaysShowThePlayerTheBuildAndTheServerAndOpenTheDebugConsole()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            KeyValuePair<string, int> server = new UnityServerEndpointProvider().GetGameAddress();
            string[] screen = game.Run("screen");
            Assert.Contains("Boot/TestingInformation/ScreenStatistic/Text \"PlayerId = " + ModelRegistry.Get<AccountModel>().AccountVO.Id
                + "\\nVersion = 1.0.2\\nServer Balancing Version = 19\\nClient Balancing Version = 19\\n" + server.Key + ":" + server.Value + "\"", screen);
            Assert.Contains(screen, line => line.StartsWith("Boot/StatisticOnScreen/ScreenStatistic/Text \"FPS (Average)= "));
            Assert.Contains(screen, line => line.StartsWith("Boot/FpsDebug/Text \"FPS = "));
            Assert.Contains(game.Log, line => line.Contains("LoginSuccessfulSignal -> ") && line.Contains("TestingInformation.UpdateInformation"));

            DebugConsole.IsVisible = false;
            game.Run("click Boot/TestingInformation/ConsoleButton");
            Assert.True(DebugConsole.IsVisible);
        }
    }
}
