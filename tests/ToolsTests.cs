/*
 * Runs the developer tools inside a started game: the battle playground's menu and drop screen,
 * the skill editor scene, cheat signals and the on-screen testing information. Playground tests
 * first clear the saved setups folder. They save setups directly through PlaygroundService, open
 * the menu scene by name and drive it with screen commands, checking both the dump and
 * PlaygroundModel. Cheats are sent by dispatching their signals directly. The tutorial cheat's
 * effect is read back from the server's state file once the game is disposed.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers;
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
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External;
using Opencoding.Console;
using UnityEngine;
using UnityEngine.UI;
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
    /// Grid cells are named "X:n Y:m" under a Player or Enemy half; drag commands quote these paths
    /// because of the space.
    /// </summary>
    private const string Grid = "BattleScene/BattleField/Locations/Location0/GridMediator/Grid/";

    /// <summary>
    /// Starts the game with no playground setups saved on the device, as a fresh install has it.
    /// </summary>
    private static StartedGame StartWithoutSavedSetups()
    {
        // Deletes the folder with its contents, so GetSavedConfigurations lists only what the test
        // itself saves.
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
        // SaveCurrent comes last, so the stored setup carries the location, layout and name just
        // set on the service.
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
        // The wait lets the scene load before the caller reads the screen.
        game.Run("scene Menu");
        game.Run("wait 1");
    }

    [Fact]
    public void ThePlaygroundMenuListsLocationsAndSavedSetupsAndALoadedSetupOpensItsBattleScene()
    {
        using (StartedGame game = StartWithoutSavedSetups())
        {
            // Saved before the menu opens; the dropdown then shows the first saved name, "ambush".
            Save("ambush", 1, 2);
            Save("siege", 1, 1);
            OpenMenu(game);

            string[] screen = game.Run("screen");
            Assert.True(ModelRegistry.Get<PlaygroundModel>().IsInPlayground);
            Assert.Contains(Menu + "Levels/Content/LocationButton(Clone)/Label \"Rift Meadow\"", screen);
            Assert.Contains(Menu + "ConfigContainer/ConfigurationDropdown [dropdown \"ambush\"]", screen);

            // Delete removes the setup the dropdown shows, leaving "siege" selected. Load then
            // opens it with its layout 1 and moves to the battle scene for location 1.
            game.Run("click " + Menu + "ConfigContainer/DeleteButton");
            Assert.Contains(Menu + "ConfigContainer/ConfigurationDropdown [dropdown \"siege\"]", game.Run("screen"));
            game.Run("click " + Menu + "ConfigContainer/LoadButton");
            game.Run("wait 1");

            // Only the undeleted setup remains stored.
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
            // With no saved setups, both buttons are listed as disabled.
            Assert.Contains(Menu + "ConfigContainer/LoadButton [image Sprites/Playground/LoadButton] [button disabled]", screen);
            Assert.Contains(Menu + "ConfigContainer/DeleteButton [image Sprites/Playground/DeleteButton] [button disabled]", screen);

            game.Run("click " + Menu + "Levels/Content/LocationButton(Clone)");
            game.Run("wait 1");
            Assert.Equal(SceneNames.DEV_battle_scene, UIManager.Instance.CurrentSceneState);
            // Picking a location rather than loading a setup leaves the current configuration
            // without a name.
            Assert.Null(ModelRegistry.Get<PlaygroundModel>().CurrentConfiguration.Name);
        }
    }

    [Fact]
    public void ANewPlaygroundSetupIsSavedUnderItsTypedNameAndItsFightsEndAndQuitLeadBackToItsDropScreen()
    {
        using (StartedGame game = StartWithoutSavedSetups())
        {
            Save("ambush", 1, 1);
            OpenMenu(game);
            game.Run("click " + Menu + "Levels/Content/LocationButton(Clone)");
            game.Run("wait 1");

            // The slider stops at the heroes' highest star value, 5; then star value 3 on it, level 5 in four
            // steps of one, the second layout, and a hero on a chosen cell of each half: the far half's by
            // way of the battlefield, as the bar scrolls on a sideways drag.
            game.Run("slide " + Drop + "HeroSettings/StarSelector/Slider 6");
            Assert.Contains(game.Run("screen"), line => line.StartsWith(Drop + "HeroSettings/StarSelector/StarContainer/Star5 "));
            Assert.Equal(5, GameObject.Find(Drop + "HeroSettings/StarSelector/Slider").GetComponent<Slider>().value);
            // No failed maximum level lookup may be logged while the slider settles at its top
            // value.
            Assert.DoesNotContain(game.Log, line => line.Contains("Could not get maximum level"));
            game.Run("slide " + Drop + "HeroSettings/StarSelector/Slider 3");
            // Four presses bring the hero level to 5, as LevelText and the third field of each
            // Placed string show.
            for (int i = 0; i < 4; i++)
            {
                game.Run("click " + Drop + "HeroSettings/LevelSelector/PlusButton");
            }
            game.Run("click " + Drop + "LevelSettings/LevelSelector/NextButton");
            game.Run("drag " + Drop + "HeroBar/HeroesScroll/Content/HeroCell(Clone)#5 \"" + Grid + "Player/X:1 Y:2\"");
            game.Run("drag " + Drop + "HeroBar/HeroesScroll/Content/HeroCell(Clone)#6 " + Drop + "Battlefield \"" + Grid + "Enemy/X:9 Y:0\"");
            // The typed name is the one Save stores and the one the drop screen's name input shows
            // again after a fight.
            game.Run("type " + Drop + "NameInput river duel");
            game.Run("click " + Drop + "SaveButton");
            Assert.Contains(Drop + "HeroSettings/LevelSelector/LevelText \"5\"", game.Run("screen"));
            // Names are listed in saving order: the setup saved before the menu, then the typed
            // one.
            Assert.Equal(new[] { "ambush", "river duel" }, ServiceRegistry.Get<PlaygroundService>().GetSavedConfigurations());
            // Each string is configuration, star value, level, x and y. For example "1 3 5 1 2" is
            // configuration 1 at star value 3, level 5, on cell X:1 Y:2.
            Assert.Equal(new[] { "1 3 5 1 2", "5 3 5 9 0" }, Placed());

            // Fought to its end, then back on its drop screen with its setup.
            game.Run("click " + Drop + "PlayButton");
            // Polls once a second, at most 60 times, until the drop screen's name input shows the
            // setup's name again, marking the fight over. If it never appears, the loop ends and
            // the checks below fail.
            for (int i = 0; i < 60 && !game.Run("screen").Contains(Drop + "NameInput [image Sprites/Playground/NameInput] [input \"river duel\"]"); i++)
            {
                game.Run("wait 1");
            }
            // One spawned hero per team, matching the two placed heroes; the unchanged Placed
            // strings show the fight left the setup as saved.
            Assert.Equal(new[] { 1, 1 }, new[] { SpawnedCount(Teams.Player), SpawnedCount(Teams.Enemy) });
            Assert.Equal(new[] { "1 3 5 1 2", "5 3 5 9 0" }, Placed());

            // Quit from the fight's pause menu: back on the drop screen, the game running again.
            game.Run("click " + Drop + "PlayButton");
            game.Run("wait 2");
            game.Run("click FightPhaseDialog(Clone)/UICanvas/OptionsButton");
            game.Run("click BattlePauseMenuPopup(Clone)/UICanvas/Background/ButtonBar/QuitBattleButton");
            game.Run("wait 1");
            string[] screen = game.Run("screen");
            Assert.DoesNotContain(screen, line => line.StartsWith("BattlePauseMenuPopup") || line.StartsWith("FightPhaseDialog"));
            Assert.Contains(Drop + "PlayButton [image Sprites/Playground/PlayButton] [button]", screen);
            // After Quit the time scale provider must no longer report a pause.
            Assert.False(ExternalDependenciesRegistry.Get<ITimeScaleProvider>().IsPaused());
            Assert.Equal(new[] { 1, 1 }, new[] { SpawnedCount(Teams.Player), SpawnedCount(Teams.Enemy) });

            // Back to the menu, where the second saved setup is picked and loaded.
            game.Run("click " + Drop + "BackButton(Clone)");
            game.Run("wait 1");
            // Selects the setup by its dropdown text. Load reopens the drop screen with the layout
            // chosen through Next, whose name and field object the next checks read.
            game.Run("pick " + Menu + "ConfigContainer/ConfigurationDropdown river duel");
            game.Run("click " + Menu + "ConfigContainer/LoadButton");
            game.Run("wait 1");
            Assert.Contains(Drop + "LevelSettings/LevelSelector/ConfigNameText \"Narrow pass\"", game.Run("screen"));
            Assert.Equal("NarrowPass(Clone)", BattleFieldScene.Current.GetCurrentConfiguration().name);
            Assert.Equal(new[] { "1 3 5 1 2", "5 3 5 9 0" }, Placed());
            Assert.DoesNotContain(game.Log, line => line.StartsWith("Exception"));
        }
    }

    // The heroes the current setup keeps: configuration, star value, level and cell.
    private static IEnumerable<string> Placed()
    {
        // Each hero becomes "configuration star level x y", so whole setups compare as string
        // arrays.
        return ModelRegistry.Get<PlaygroundModel>().CurrentConfiguration.Heroes.Select(hero => hero.ConfigurationId + " " + hero.StarValue + " " + hero.Level + " " + hero.X + " " + hero.Y);
    }

    private static int SpawnedCount(Teams team)
    {
        // Counts the heroes spawned for that team in the current battle.
        return ServiceRegistry.Get<HeroSpawnService>().GetSpawnedHeroesCount(team);
    }

    [Fact]
    public void TheSkillEditorCastsTheChosenSkillOfTheChosenHeroAtItsDummyKillsTheHeroToBeBornAgainAndPauses()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            // The skill editor is a scene of its own, which the game does not name: the start opens it as the engine does.
            game.Run("scene SkillEditor");
            game.Run("wait 1");
            // A hero found by a part of its name, in any case, and a skill cast at half speed.
            game.Run("type " + Editor + "HeroSelection/HeroName bRy");
            // Only quoted lines under entries are kept, so exactly one name line proves the mixed
            // case part matched one hero and nothing else.
            Assert.Equal(new[] { Editor + "HeroSelection/List/HeroEntry(Clone)/Name \"Brynn\"" }, game.Run("screen").Where(line => line.EndsWith("\"") && line.Contains("/HeroEntry(")));
            game.Run("click " + Editor + "HeroSelection/List/HeroEntry(Clone)");
            game.Run("slide " + Editor + "TimeScale/Slider 0.5");
            game.Run("wait 0.5");
            string[] screen = game.Run("screen");
            Assert.Contains(Editor + "SkillSelection/HeroName \"Brynn\"", screen);
            Assert.Contains(Editor + "TimeScale/Value \"0.5\"", screen);
            Assert.Contains(Editor + "SkillSelection/List/SkillEntry(Clone)/Name \"Shield Wall\"", screen);
            // The testing information overlay of the main game is not shown in this scene.
            Assert.DoesNotContain(screen, line => line.StartsWith("Boot/TestingInformation"));

            game.Run("click " + Editor + "SkillSelection/List/SkillEntry(Clone)");
            // After the click the editor records the running skill's id and aims its attacker at
            // the target, and the slider's half speed is on Time.timeScale.
            SkillEditorController editor = SkillEditorController.Instance;
            Assert.Equal(3, editor.ExecutingSkillId);
            Assert.Same(editor.TargetAdapter, editor.AttackerAdapter.CurrentTarget);
            Assert.Equal(0.5f, Time.timeScale);
            // Waits in half-second steps, at most 40 times, while a skill runs. Afterwards
            // ExecutingSkillId of -1 marks no skill running, and the target must still be alive.
            for (int i = 0; i < 40 && editor.IsExecutingSkill; i++)
            {
                game.Run("wait 0.5");
            }
            Assert.Equal(-1, editor.ExecutingSkillId);
            Assert.True(editor.TargetAdapter.IsAlive);

            // Kill plays the hero's death, and once it has played the hero is born again.
            List<HeroAnimationStates> states = new List<HeroAnimationStates>();
            // Subscribed before Kill, so the first recorded state must be the death; Birth must
            // follow it within the 1.5 seconds waited.
            HeroGameObjectManager.Instance.GetHeroConfigurator(editor.AttackerAdapter.InGameId).AnimatorEventDispatcher.OnAnimationStateChanged += states.Add;
            game.Run("click " + Editor + "SkillSelection/KillButton");
            game.Run("wait 1.5");
            Assert.Equal(HeroAnimationStates.Death, states[0]);
            Assert.Contains(HeroAnimationStates.Birth, states.Skip(1));

            game.Run("click " + Editor + "TimeScale/PauseButton");
            // Pause sets the engine's time scale to zero.
            Assert.Equal(0f, Time.timeScale);
        }
    }

    [Fact]
    public void TheDebugConsolesCheatHidesTheFightScreenAndIsKept()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            // Reaches a fight: the first PvE level's setup, Start, three heroes dropped, then
            // Play; the half-second wait lets the fight dialog open.
            PvETests.OpenFirstLevel(game);
            game.Run("click BattleSetupDialog(Clone)/UICanvas/BottomBar/StartButton");
            game.Run("wait 3");
            PvETests.DropHeroes(game, 3);
            game.Run("click DropPhaseDialog(Clone)/UICanvas/PlayButton");
            game.Run("wait 0.5");
            Assert.Contains(game.Run("screen"), line => line.StartsWith("FightPhaseDialog(Clone)/UICanvas/"));

            // Nothing in the game's screens sends the cheat: the debug console's cheat does, as here.
            SignalRegistry<bool>.Get<HideFightPhaseUICheatSignal>().Dispatch(true);
            // Checked without a wait: the fight dialog's objects leave the dump as soon as the
            // signal is dispatched.
            Assert.DoesNotContain(game.Run("screen"), line => line.StartsWith("FightPhaseDialog(Clone)/"));
            // Kept, so a fight screen opened anew opens hidden.
            Assert.True(ModelRegistry.Get<BattleCheatModel>().HideFightPhaseUI);
        }
    }

    [Fact]
    public void TheFinishTutorialCheatEndsTheRunningTutorialOnTheServer()
    {
        // This seeded device starts inside the tutorial, as the tutorial manager's objects in the
        // dump show.
        using (StartedGame game = new StartedGame("seed-device-4"))
        {
            Assert.Contains(game.Run("screen"), line => line.StartsWith("Boot/TutorialManager/"));
            SignalRegistry<TutorialGroups>.Get<FinishTutorialCheatSignal>().Dispatch(TutorialGroups.InitialTutorial);
            // The wait gives the finished tutorial time to reach the server before the game is
            // disposed.
            game.Run("wait 2");
        }
        // A fresh store over the default seed and state files reads what the server saved to disk,
        // so the flag proves it was kept.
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
            // Expected text joins the account id, fixed version values and the address the
            // endpoint provider gives, with newlines written escaped as the dump prints them.
            Assert.Contains("Boot/TestingInformation/ScreenStatistic/Text \"PlayerId = " + ModelRegistry.Get<AccountModel>().AccountVO.Id
                + "\\nVersion = 1.0.2\\nServer Balancing Version = 19\\nClient Balancing Version = 19\\n" + server.Key + ":" + server.Value + "\"", screen);
            Assert.Contains(screen, line => line.StartsWith("Boot/StatisticOnScreen/ScreenStatistic/Text \"FPS (Average)= "));
            Assert.Contains(screen, line => line.StartsWith("Boot/FpsDebug/Text \"FPS = "));
            // A signal trace in the log shows the overlay's UpdateInformation ran on login.
            Assert.Contains(game.Log, line => line.Contains("LoginSuccessfulSignal -> ") && line.Contains("TestingInformation.UpdateInformation"));

            // Hidden first, so the button click is what makes the console visible.
            DebugConsole.IsVisible = false;
            game.Run("click Boot/TestingInformation/ConsoleButton");
            Assert.True(DebugConsole.IsVisible);
        }
    }
}
