/*
 * Drives the game end to end with text commands on a StartedGame ("click", "drag", "wait" and
 * "screen") and checks the screen lines it returns, each an object path followed by a quoted text
 * or bracketed flags; some tests also read client services, models and registries directly. A
 * second group builds a server-side PvERequests with an in-memory PlayerRecord and sends
 * StartBattle and EndBattle requests as JSON, checking refusals, energy, currencies, progress and
 * quests. OpenFirstLevel, OpenDungeonLevel, DropHeroes and WaitFor carry the shared navigation and
 * polling. A test that edits server state must call NewServerState, change the store and Save it
 * before it constructs a StartedGame with keepServerState set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.CoreLoop.Battle.AI;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop.LevelUp;
using ElroRia.RiftWorlds.MetaLoop.BattleResults.Components;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Settings.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using RiftWorldsServer;
using UnityEngine;
using Xunit;

/// <summary>
/// The PvE loop from the Home screen: the world map and its levels, the daily dungeon, the battle
/// setup, the drop phase, the fight, the pause menu, the result screen and the level-up popup; and the
/// server's rules for starting and ending PvE battles.
/// </summary>
public class PvETests
{
    /// <summary>
    /// Screen lines begin with these paths, and the constants are built from one another, so
    /// changing Map also moves Title, Panel and Levels.
    /// </summary>
    private const string Map = "WorldMap(Clone)/";
    private const string Title = Map + "UICanvas/TitleBar(Clone)/Title ";
    private const string Panel = Map + "UICanvas/LevelPanel/Background/";
    private const string Levels = Panel + "PvEList/LevelsScroll/ScrollRect/Content/";
    private const string Setup = "BattleSetupDialog(Clone)/UICanvas/";
    private const string Drop = "DropPhaseDialog(Clone)/UICanvas/";
    private const string Fight = "FightPhaseDialog(Clone)/UICanvas/";
    private const string Result = "BattleResultDialog(Clone)/UICanvas/";
    private const string Pause = "BattlePauseMenuPopup(Clone)/UICanvas/Background/";
    /// <summary>
    /// Always names the first hero cell in the drop scroller. Later siblings with the same name
    /// appear as "#2", "#3" and so on, as the level list lines show, and commands accept those
    /// names, as the "#4" drag does.
    /// </summary>
    private const string DropHero = Drop + "PlacementController/DropHeroScroller/HeroesScroll/Content/HeroCell(Clone)";
    private const string TeamBar = Fight + "Fightbar/TeamPanelLayouter/";
    /// <summary>
    /// Health bars sit under the battle scene rather than under a dialog canvas. WaitFor's failure
    /// text leaves out BattleScene lines.
    /// </summary>
    private const string Bars = "BattleScene/HealthBarsMediator/HealthBarsView/UICanvas/HealthBar(Clone)";

    [Fact]
    public void TheMapShowsTheWorldsAndTheirLevelsAndRefusesALockedIslandOrLevel()
    {
        // The seasoned player starts with 42 PvE energy, as the map's currency bar shows.
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            game.Run("click HomeScreenDialog(Clone)/UICanvas/AdventureButton");
            game.Run("wait 1");
            string[] screen = game.Run("screen");
            Assert.Contains(Title + "\"World map\"", screen);
            Assert.Contains(Map + "UICanvas/CurrencyBars(Clone)/CurrencyBarPvEShort/PvE_ENERGY/CurrencyAmountText \"42\"", screen);

            // The second world opens once the first world's first level is won.
            game.Run("click " + Map + "WorldMapContainer/Worlds/World_02World/NamePlateCanvas/NamePlateImage/NameText");
            game.Run("wait 1.5");
            // The locked second world leaves the title at "World map", so no level panel opened;
            // this is how the refusal shows on screen.
            Assert.Contains(Title + "\"World map\"", game.Run("screen"));

            game.Run("click " + Map + "WorldMapContainer/Worlds/World_01World/NamePlateCanvas/NamePlateImage/NameText");
            game.Run("wait 1.5");
            screen = game.Run("screen");
            Assert.Contains(Title + "\"Choose a level\"", screen);
            Assert.Contains(Levels + "LevelListItem(Clone)/LevelNameText \"Meadow Ambush\"", screen);
            // The bracketed flags follow the image: "[button disabled]" marks the second level as
            // locked.
            Assert.Contains(Levels + "LevelListItem(Clone)#2 [image Sprites/MetaLoop/WorldMap/LevelCell] [button disabled]", screen);
            Assert.Contains(Panel + "PvEList/DifficultyContainer/NormalButton [image Sprites/MetaLoop/WorldMap/DifficultyButton] [button disabled] [drag]", screen);

            // Clicking the disabled second item must not move the selection. Only the first item
            // keeps a Selected child.
            game.Run("click " + Levels + "LevelListItem(Clone)#2");
            screen = game.Run("screen");
            Assert.Contains(screen, line => line.StartsWith(Levels + "LevelListItem(Clone)/Selected "));
            Assert.DoesNotContain(screen, line => line.StartsWith(Levels + "LevelListItem(Clone)#2/Selected "));

            game.Run("click " + Map + "UICanvas/BackButton(Clone)");
            game.Run("wait 1.5");
            Assert.Contains(Title + "\"World map\"", game.Run("screen"));
        }
    }

    [Fact]
    public void TheDailyDungeonOpensAtItsLevelWithTodaysZoneAndItsBattleSetup()
    {
        // This device's player is below the level the dungeon needs, so clicking the dungeon
        // nameplate shows the unlock text and stays on the world map.
        using (StartedGame game = new StartedGame("seed-device-5"))
        {
            game.Run("click HomeScreenDialog(Clone)/UICanvas/AdventureButton");
            game.Run("wait 1");
            game.Run("click " + Map + "WorldMapContainer/DungeonIsland/NamePlateCanvas/NamePlateImage/NameText");
            game.Run("wait 1.5");
            string[] screen = game.Run("screen");
            Assert.Contains(Map + "WorldMapContainer/DungeonIsland/NamePlateCanvas/TimeBackground/TimeText \"Unlocks at level 8\"", screen);
            Assert.Contains(Title + "\"World map\"", screen);
        }

        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            game.Run("click HomeScreenDialog(Clone)/UICanvas/AdventureButton");
            game.Run("wait 1");
            game.Run("click " + Map + "WorldMapContainer/DungeonIsland/NamePlateCanvas/NamePlateImage/NameText");
            game.Run("wait 1.5");
            string[] screen = game.Run("screen");
            // The seasoned player gets the dungeon panel, with today's zone and its level.
            Assert.Contains(Panel + "DungeonList/ZoneNameLabel \"Crystal Caverns\"", screen);
            Assert.Contains(Panel + "DungeonList/LevelsScroll/ScrollRect/Content/LevelListItem(Clone)/LevelNameText \"Crystal Guard\"", screen);

            game.Run("click " + Panel + "PlayButton");
            game.Run("wait 1");
            screen = game.Run("screen");
            Assert.Contains(Setup + "TitleBar(Clone)/Title \"Crystal Guard\"", screen);
            Assert.Contains(Setup + "Enemy/TabPanel1/ScrollGridHero/ScrollRect/Content/EnemyWaveCell(Clone)/WaveLabel \"Wave 1/1\"", screen);
            // Counts the first enemy cell and its "#2" sibling, each a draggable button. The
            // dungeon level's start costs 6 energy.
            Assert.Equal(2, screen.Count(line => line.EndsWith("/EnemyCell(Clone) [button] [drag]") || line.EndsWith("/EnemyCell(Clone)#2 [button] [drag]")));
            Assert.Contains(Setup + "BottomBar/StartButton/Text \"Start (6 energy)\"", screen);

            game.Run("click " + Setup + "BackButton(Clone)");
            game.Run("wait 1.5");
            Assert.Contains(Title + "\"World map\"", game.Run("screen"));
        }
    }

    [Fact]
    public void AWonBattleShowsTheServersRewardsNextOpensTheNextLevelAndTheProgressHoldsAfterARestart()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            // Energy at this point is 42. It drops to 37 after the start and to 32 after the
            // second battle, as the restart below shows.
            OpenFirstLevel(game);
            string[] screen = game.Run("screen");
            Assert.Contains(Setup + "TitleBar(Clone)/Title \"Meadow Ambush\"", screen);
            Assert.Contains(Setup + "BottomBar/StartButton/Text \"Start (5 energy)\"", screen);

            // With no hero on the battlefield the fight can't start. A second tap while the server answers
            // the first starts nothing more.
            game.Run("click " + Setup + "BottomBar/StartButton");
            // The second tap while the first request is pending must not charge again: 42 - 5 =
            // 37, not 32.
            game.Run("click " + Setup + "BottomBar/StartButton");
            game.Run("wait 3");
            screen = game.Run("screen");
            // Mana starts full at 14. After three drops it reads 4/14, so those three heroes cost
            // 10 together. The PlayButton only appears once a hero is on the battlefield.
            Assert.Contains(Drop + "ManaPanel/ManaText \"14/14\"", screen);
            Assert.Contains(Drop + "WavePanel/WaveText \"Wave 1/2\"", screen);
            Assert.DoesNotContain(screen, line => line.StartsWith(Drop + "PlayButton "));
            Assert.Equal(37, ServiceRegistry.Get<ResourceService>().GetResourceByType(ResourceTypes.PvE_ENERGY).Amount);

            // Each drag takes whichever cell is first at that moment.
            DropHeroes(game, 3);
            Assert.Contains(Drop + "ManaPanel/ManaText \"4/14\"", game.Run("screen"));
            DropHeroes(game, 1);
            game.Run("click " + Drop + "PlayButton");
            game.Run("wait 0.5");
            screen = game.Run("screen");
            Assert.DoesNotContain(screen, line => line.StartsWith(Drop));
            Assert.Contains(Fight + "SpeedX2Button/Off [image Sprites/CoreLoop/Battle/SpeedX2ButtonOff]", screen);
            game.Run("click " + Fight + "SpeedX2Button");
            // Checked right after the click with no wait, so the speed button sets Time.timeScale
            // at once.
            Assert.Equal(2f, Time.timeScale);

            // After wave 1 the drop dialog comes back for wave 2. WaitFor allows up to 10 s of
            // game time.
            WaitFor(game, Drop + "WavePanel/WaveText \"Wave 2/2\"", 10);
            game.Run("click " + Drop + "PlayButton");
            // The reward label of 200 matches the server's 200 SoftCurrency for this win. With
            // 24700 after it, the balance before was 24500.
            screen = WaitFor(game, Result + "PvERewards(Clone)/Background/RewardAnimationPanel/RewardCellWithoutButton(Clone)/Label \"200\"", 20);
            Assert.Contains(Result + "StarsDisplay(Clone)/WinBG/VictoryLabel \"Victory!\"", screen);
            Assert.Contains(Result + "StarsDisplay(Clone)/Stars/Star3/Star [image Sprites/MetaLoop/BattleResult/Star]", screen);
            Assert.Equal(24700, ServiceRegistry.Get<ResourceService>().GetResourceByType(ResourceTypes.SoftCurrency).Amount);
            // The lost battle test sees 340 XP, so this win added 60 profile XP, the amount the
            // server test gets for level 101.
            Assert.Equal(400, ServiceRegistry.Get<PlayerService>().GetCurrentPlayer().Xp);

            game.Run("click " + Result + "PvERewards(Clone)/Background/CloseButton");
            game.Run("wait 2");
            // +40XP per hero matches the 40 hero XP the server grants for this level in its own
            // test.
            Assert.Contains(game.Run("screen"), line => line.StartsWith(Result + "HeroXPGain(Clone)") && line.EndsWith("\"+40XP\""));

            game.Run("click " + Result + "PvENavigation(Clone)/Buttons/ButtonNext");
            game.Run("wait 2");
            Assert.Contains(Setup + "TitleBar(Clone)/Title \"Thornwood Pass\"", game.Run("screen"));

            // The next battle's screens show it alone: the whole hero bar, no wave panel for its one
            // wave, and one result.
            game.Run("click " + Setup + "BottomBar/StartButton");
            game.Run("wait 3");
            screen = game.Run("screen");
            // All four hero cells are offered again for the next battle, and its single wave shows
            // no wave panel.
            Assert.Equal(4, screen.Count(line => line.StartsWith(DropHero) && line.EndsWith(" [button] [drag]")));
            Assert.DoesNotContain(screen, line => line.StartsWith(Drop + "WavePanel/"));

            // Last team places the heroes of the last fight as drops: the one dragged moves, the others
            // come while the battle's mana lasts.
            DropHeroes(game, 1);
            game.Run("click " + Drop + "AutodropButton");
            screen = game.Run("screen");
            // The autodrop placed heroes until 2 of 12 mana was left. Then it stopped with a
            // message for a hero that did not fit.
            Assert.Contains(Drop + "ManaPanel/ManaText \"2/12\"", screen);
            Assert.Contains("MessageBoxPopup(Clone)/UICanvas/Background/MainPanel/MessageText \"Not enough mana left for this hero.\"", screen);
            game.Run("click MessageBoxPopup(Clone)/UICanvas/Background/OkButton");
            game.Run("click " + Drop + "PlayButton");
            screen = WaitFor(game, Result + "PvERewards(Clone)/Background/CloseButton", 20);
            // Exactly one victory label and one Next button show, so nothing from the previous
            // battle's result screen is left on screen.
            Assert.Single(screen, line => line.EndsWith("/VictoryLabel \"Victory!\""));
            Assert.Single(screen, line => line.Contains("/ButtonNext "));
        }

        // keepServerState reuses the state saved by the first block. XP 470 is 400 plus 70 from
        // the second win, currency 25200 is 24700 plus 500, and energy 32 is 42 - 5 - 5. The third
        // level is now enabled.
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice, keepServerState: true))
        {
            string[] screen = game.Run("screen");
            Assert.Contains("HomeScreenDialog(Clone)/UICanvas/HeroInfoBox/ProgressBar/BgBar/Label \"470 / 1200\"", screen);
            Assert.Contains("HomeScreenDialog(Clone)/UICanvas/CurrencyBars(Clone)/CurrencyBarPvPLong/SoftCurrency/CurrencyAmountText \"25200\"", screen);
            game.Run("click HomeScreenDialog(Clone)/UICanvas/AdventureButton");
            game.Run("wait 1");
            game.Run("click " + Map + "WorldMapContainer/Worlds/World_01World/NamePlateCanvas/NamePlateImage/NameText");
            game.Run("wait 1.5");
            screen = game.Run("screen");
            Assert.Contains(Map + "UICanvas/CurrencyBars(Clone)/CurrencyBarPvEShort/PvE_ENERGY/CurrencyAmountText \"32\"", screen);
            Assert.Contains(Levels + "LevelListItem(Clone)#3 [image Sprites/MetaLoop/WorldMap/LevelCell] [button]", screen);
        }
    }

    [Fact]
    public void ALostBattleShowsTheDefeatWithoutRewardsAndRetryStartsItAgain()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            OpenDungeonLevel(game);
            game.Run("click " + Setup + "BottomBar/StartButton");
            game.Run("wait 3");
            // Only the fourth hero is dropped, and this test expects the battle to end in defeat.
            game.Run("drag " + DropHero + "#4 " + Drop + "Battlefield");
            game.Run("click " + Drop + "PlayButton");
            game.Run("click " + Fight + "SpeedX2Button");

            string[] screen = WaitFor(game, Result + "LoserHeroDisplay(Clone)/DefeatLabel \"Defeat\"", 20);
            Assert.DoesNotContain(screen, line => line.Contains("StarsDisplay") || line.Contains("PvERewards") || line.Contains("ButtonNext"));
            // Currency and XP stay at the values from before any win, 24500 and 340: a defeat
            // grants nothing.
            Assert.Equal(24500, ServiceRegistry.Get<ResourceService>().GetResourceByType(ResourceTypes.SoftCurrency).Amount);
            Assert.Equal(340, ServiceRegistry.Get<PlayerService>().GetCurrentPlayer().Xp);

            game.Run("click " + Result + "PvENavigation(Clone)/Buttons/ButtonAgain");
            game.Run("wait 3");
            screen = game.Run("screen");
            // Retry starts the same battle afresh: full 12 mana, all four cells, and energy
            // charged again, so 42 - 6 - 6 = 30.
            Assert.Contains(Drop + "ManaPanel/ManaText \"12/12\"", screen);
            Assert.Equal(4, screen.Count(line => line.StartsWith(DropHero) && line.EndsWith(" [button] [drag]")));
            Assert.Equal(30, ServiceRegistry.Get<ResourceService>().GetResourceByType(ResourceTypes.PvE_ENERGY).Amount);
        }
    }

    [Fact]
    public void AWinShowsOnlyTheStarsItEarnedAndThenCompletes()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            // Builds the StarsDisplay prefab outside any battle, so its component runs only on the
            // context given here.
            GameObject display = UnityEngine.Object.Instantiate(ResourceManager.Get<GameObject>("Prefabs/MetaLoop/BattleResult/StarsDisplay"));
            WinnerStarsBattleResultComponent stars = display.GetComponent<WinnerStarsBattleResultComponent>();
            int completed = 0;
            // A PvE context with true and 2. The checks below show Star2 shown and Star3 hidden
            // for it.
            stars.Configure(new ResultScreenContext(BattleNatures.PvE, true, 2, null, null));
            // EnterState takes a completion callback. The counter shows it ran exactly once within
            // 3 s of game time.
            stars.EnterState(() => completed++);
            game.Run("wait 3");

            Assert.True(display.transform.Find("Stars/Star2/Star").gameObject.activeSelf);
            Assert.False(display.transform.Find("Stars/Star3/Star").gameObject.activeSelf);
            Assert.Equal(1, completed);
        }
    }

    [Fact]
    public void TheFightShowsHealthBarsAndCombatTextAndThePauseMenuHoldsItAndItsQuitLeavesItForTheMap()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            OpenFirstLevel(game);
            game.Run("click " + Setup + "BottomBar/StartButton");
            game.Run("wait 3");
            DropHeroes(game, 1);
            string[] screen = game.Run("screen");
            // Before the fight, the health bars show the drop-phase part: hero level and leader
            // icon.
            Assert.Contains(screen, line => line.StartsWith(Bars) && line.EndsWith("/DropPhaseContainer/TxtLevel \"15\""));
            Assert.Contains(screen, line => line.StartsWith(Bars) && line.EndsWith("/DropPhaseContainer/LeaderIcon [image Sprites/MetaLoop/TeamSetup/Leader]"));
            game.Run("click " + Drop + "PlayButton");
            game.Run("wait 0.5");
            screen = game.Run("screen");
            // Once the fight starts, the bars switch to the fight-phase part. Two bars show it and
            // no drop-phase part is left.
            Assert.Equal(2, screen.Count(line => line.StartsWith(Bars) && line.Contains("/FightPhaseContainer/Bar/BarCurrent ")));
            Assert.DoesNotContain(screen, line => line.StartsWith(Bars) && line.Contains("/DropPhaseContainer/"));
            Assert.Contains(TeamBar + "PlayerPanel/LblName \"My team\"", screen);
            Assert.Contains(TeamBar + "PlayerPanel/Icon/LeaderImage [image Sprites/Heroes/Icons/3]", screen);
            Assert.Contains(TeamBar + "EnemyPanel/LblName \"Enemy team\"", screen);
            WaitFor(game, "BattleScene/CombatTextMediator/CombatTextView/UICanvas/CombatText(Clone)/Label ", 5);
            // Waits until some team health label differs from "100%", so damage has been dealt
            // within 5 s.
            screen = WaitFor(game, line => line.StartsWith(TeamBar) && line.Contains("/Healthbar/BgBar/Label ") && !line.EndsWith(" \"100%\""), 5, "a team's health below full");
            // The timer still reads under ten seconds ("00:0…") but is no longer "00:00".
            Assert.Contains(screen, line => line.StartsWith(Fight + "TimeText \"00:0") && !line.EndsWith("00:00\""));

            // The camera cuts to the bones the camera configuration gives the hero's configuration.
            HeroAdapter placed = ServiceRegistry.Get<HeroSpawnService>().GetSpawnedHeroes<HeroAdapter>(Teams.Player)[0];
            CameraAIActor actor = UnityEngine.Object.FindObjectOfType<CameraTriggerAI>().GetCameraAIActor(placed.InGameId);
            Assert.Equal(2, actor.CameraAIAttachments["CameraBone01"].InitialPriority);
            Assert.Equal(1, actor.CameraAIAttachments["CameraBone02"].InitialPriority);

            // Records the active camera mode, so the camera button can be shown to change it.
            CameraMode mode = ModelRegistry.Get<CameraModel>().ActiveMode;
            game.Run("click " + Fight + "CameraButton");
            Assert.NotEqual(mode, ModelRegistry.Get<CameraModel>().ActiveMode);

            game.Run("click " + Fight + "OptionsButton");
            game.Run("wait 0.5");
            Assert.Contains(Pause + "Title \"Paused\"", game.Run("screen"));
            // Opening the pause menu pauses time through the time-scale provider, and Continue
            // unpauses it.
            Assert.True(ExternalDependenciesRegistry.Get<ITimeScaleProvider>().IsPaused());
            game.Run("click " + Pause + "ButtonBar/ContinueBattleButton");
            game.Run("wait 0.5");
            Assert.DoesNotContain(game.Run("screen"), line => line.StartsWith(Pause));
            Assert.False(ExternalDependenciesRegistry.Get<ITimeScaleProvider>().IsPaused());

            game.Run("click " + Fight + "OptionsButton");
            game.Run("wait 0.5");
            // Quit goes back to the level panel with the first level still selected, ends the
            // battle in BattleModel and leaves no spawned heroes.
            game.Run("click " + Pause + "ButtonBar/QuitBattleButton");
            game.Run("wait 2");
            screen = game.Run("screen");
            Assert.Contains(Title + "\"Choose a level\"", screen);
            Assert.Contains(screen, line => line.StartsWith(Levels + "LevelListItem(Clone)/Selected "));
            Assert.False(ModelRegistry.Get<BattleModel>().IsInBattle);
            Assert.Empty(ServiceRegistry.Get<HeroSpawnService>().GetSpawnedHeroes<HeroAdapter>());
        }
    }

    [Fact]
    public void ALevelReachedInBattleShowsTheLevelUpPopupWithItsReward()
    {
        // Wipes saved state so the edit below is the only change. It must be saved before the game
        // starts, since the game reads it with keepServerState.
        PlayerStore store = NewServerState();
        // 1190 XP sits just under the 1200 shown on Home's bar in the restart check above, so the
        // dungeon win's XP crosses it and the level becomes 13.
        store.Players.First(player => player.DeviceId == StartedGame.SeasonedPlayerDevice).Profile.Xp = 1190;
        store.Save();

        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice, keepServerState: true))
        {
            OpenDungeonLevel(game);
            game.Run("click " + Setup + "BottomBar/StartButton");
            game.Run("wait 3");
            DropHeroes(game, 3);
            game.Run("click " + Drop + "PlayButton");
            game.Run("click " + Fight + "SpeedX2Button");

            // The level-up popup comes before the battle's rewards.
            string[] screen = WaitFor(game, "PlayerLevelUpDialog(Clone)/UICanvas/LevelUpAnimationContainer/LevelupLabel \"Level 13\"", 20);
            // The popup opens before the rewards screen. The rewards show only after OK, with a
            // label of 25.
            Assert.Equal(13, ServiceRegistry.Get<PlayerService>().GetCurrentPlayer().Level);
            Assert.Contains("PlayerLevelUpDialog(Clone)/UICanvas/Background/RewardsList/ScrollRect/Content/RewardCell(Clone)/Label \"500\"", screen);

            game.Run("click PlayerLevelUpDialog(Clone)/UICanvas/OkButton");
            WaitFor(game, Result + "PvERewards(Clone)/Background/RewardAnimationPanel/RewardCellWithoutButton(Clone)/Label \"25\"", 5);

            // The next level up shows the popup again, with that level's reward.
            RewardVO nextReward = new RewardVO(ServiceRegistry.Get<RewardConfigurationService>().GetRewardById(3));
            // Opens the popup directly through the signal registry with level 14 and the reward
            // with id 3, under PopupNames.UNIT_UNLOCKED as it stands. The popup then shows that
            // reward's 25.
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.UNIT_UNLOCKED, new PlayerLevelUpContext(14, nextReward));
            screen = WaitFor(game, "PlayerLevelUpDialog(Clone)/UICanvas/LevelUpAnimationContainer/LevelupLabel \"Level 14\"", 5);
            Assert.Contains("PlayerLevelUpDialog(Clone)/UICanvas/Background/RewardsList/ScrollRect/Content/RewardCell(Clone)/Label \"25\"", screen);
        }
    }

    [Fact]
    public void ABattleWithoutTheEnergyItCostsIsRefusedWithTheShopsMessage()
    {
        PlayerStore store = NewServerState();
        // Four energy is one less than the first level's cost of 5.
        store.Players.First(player => player.DeviceId == StartedGame.SeasonedPlayerDevice).Currencies["PvE_ENERGY"] = 4;
        store.Save();

        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice, keepServerState: true))
        {
            OpenFirstLevel(game);
            game.Run("click " + Setup + "BottomBar/StartButton");
            game.Run("wait 1");
            string[] screen = game.Run("screen");
            Assert.Contains(screen, line => line.StartsWith("MessageBox") && line.Contains("Not enough"));
            Assert.Contains(Setup + "TitleBar(Clone)/Title \"Meadow Ambush\"", screen);
            // The refusal leaves the setup dialog open and the energy at 4, with nothing taken.
            Assert.Equal(4, ServiceRegistry.Get<ResourceService>().GetResourceByType(ResourceTypes.PvE_ENERGY).Amount);
        }
    }

    [Fact]
    public void TheServerStartsOnlyAnOpenBattleWithHeroesAndTheEnergyItCosts()
    {
        PvERequests requests = Requests();
        // Seven energy is enough for one start at cost 5 and not for a second.
        PlayerRecord player = Player(energy: 7);

        // Refused starts: level 102 is not yet open, team 2 has no heroes, and battle 99 is not
        // one this player can start. None of them may take energy or record a battle.
        Assert.Throws<RequestRefusedException>(() => Start(requests, player, 102, 1));
        Assert.Throws<RequestRefusedException>(() => Start(requests, player, 101, 2));
        Assert.Throws<RequestRefusedException>(() => Start(requests, player, 99, 1));
        Assert.Equal(7, player.Currencies["PvE_ENERGY"]);
        Assert.Null(player.PvEBattle);

        Start(requests, player, 101, 1);
        // A start at cost 5 takes 7 down to 2. The next start is refused.
        Assert.Equal(2, player.Currencies["PvE_ENERGY"]);
        Assert.Throws<RequestRefusedException>(() => Start(requests, player, 101, 1));
    }

    [Fact]
    public void TheServerTakesOnlyTheResultOfTheBattleStartedAndAWinOpensTheNextLevel()
    {
        PvERequests requests = Requests();
        PlayerRecord player = Player(energy: 50);

        // End is refused with no battle started, for a battle other than the one started, for a
        // win with 0 stars and for a loss with stars.
        Assert.Throws<RequestRefusedException>(() => End(requests, player, 101, true, 3));
        Start(requests, player, 101, 1);
        Assert.Throws<RequestRefusedException>(() => End(requests, player, 102, true, 3));
        Assert.Throws<RequestRefusedException>(() => End(requests, player, 101, true, 0));
        Assert.Throws<RequestRefusedException>(() => End(requests, player, 101, false, 1));

        // A loss with 0 stars is accepted but pays nothing and leaves 101 NotPlayed. It also
        // closes the started battle, so a further End is refused.
        End(requests, player, 101, false, 0);
        Assert.Equal(0, player.Currencies["SoftCurrency"]);
        Assert.Equal("NotPlayed", requests.GetProgress(player)[101]);
        Assert.Throws<RequestRefusedException>(() => End(requests, player, 101, true, 3));

        Start(requests, player, 101, 1);
        // A two-star win pays 200 SoftCurrency, 60 profile XP and 40 XP to the team's hero. It
        // opens 102 only, and 103 stays Locked.
        End(requests, player, 101, true, 2);
        Assert.Equal(200, player.Currencies["SoftCurrency"]);
        Assert.Equal(60, player.Profile.Xp);
        Assert.Equal(40, player.Heroes[0].Xp);
        Assert.Equal("TwoStars", requests.GetProgress(player)[101]);
        Assert.Equal("NotPlayed", requests.GetProgress(player)[102]);
        Assert.Equal(PvERequests.Locked, requests.GetProgress(player)[103]);

        // A win with fewer stars keeps the most won.
        Start(requests, player, 101, 1);
        End(requests, player, 101, true, 1);
        Assert.Equal("TwoStars", requests.GetProgress(player)[101]);
    }

    [Fact]
    public void AZoneOpensOnceTheOneBeforeIsWonAndAWorldOnceTheFirstLevelOfTheOneBefore()
    {
        PvERequests requests = Requests();
        PlayerRecord player = Player(energy: 0);
        // With no stars, 104 and world 2's 201 are locked, while battle 11 is open.
        Assert.Equal(PvERequests.Locked, requests.GetProgress(player)[104]);
        Assert.Equal(PvERequests.Locked, requests.GetProgress(player)[201]);
        Assert.Equal("NotPlayed", requests.GetProgress(player)[11]);

        // Winning 101 opens world 2's first level 201, but not 202. Zone 104 still waits for 103.
        player.PvEStars = new Dictionary<int, int> { { 101, 3 }, { 102, 1 } };
        Assert.Equal(PvERequests.Locked, requests.GetProgress(player)[104]);
        Assert.Equal("NotPlayed", requests.GetProgress(player)[201]);
        Assert.Equal(PvERequests.Locked, requests.GetProgress(player)[202]);
        // Winning 103 opens 104 only. 105, 106 and 204 stay locked.
        player.PvEStars[103] = 2;
        Assert.Equal("NotPlayed", requests.GetProgress(player)[104]);
        Assert.Equal(PvERequests.Locked, requests.GetProgress(player)[105]);
        Assert.Equal(PvERequests.Locked, requests.GetProgress(player)[106]);
        Assert.Equal(PvERequests.Locked, requests.GetProgress(player)[204]);
    }

    /// <summary>
    /// From Home to the battle setup of the first level of the first world.
    /// </summary>
    internal static void OpenFirstLevel(StartedGame game)
    {
        game.Run("click HomeScreenDialog(Clone)/UICanvas/AdventureButton");
        game.Run("wait 1");
        game.Run("click " + Map + "WorldMapContainer/Worlds/World_01World/NamePlateCanvas/NamePlateImage/NameText");
        game.Run("wait 1.5");
        // PlayButton starts the selected level. On opening, that is the first item, so the setup
        // shows "Meadow Ambush".
        game.Run("click " + Panel + "PlayButton");
        game.Run("wait 1");
    }

    /// <summary>
    /// From Home to the battle setup of today's daily dungeon level.
    /// </summary>
    internal static void OpenDungeonLevel(StartedGame game)
    {
        game.Run("click HomeScreenDialog(Clone)/UICanvas/AdventureButton");
        game.Run("wait 1");
        game.Run("click " + Map + "WorldMapContainer/DungeonIsland/NamePlateCanvas/NamePlateImage/NameText");
        game.Run("wait 1.5");
        // The same path through the dungeon nameplate, whose panel lists today's single level.
        game.Run("click " + Panel + "PlayButton");
        game.Run("wait 1");
    }

    internal static void DropHeroes(StartedGame game, int count)
    {
        for (int i = 0; i < count; i++)
        {
            // No "#n" suffix, so each pass drags the cell that is first at that moment.
            game.Run("drag " + DropHero + " " + Drop + "Battlefield");
        }
    }

    /// <summary>
    /// Runs the game until the screen shows the line (or a line starting with it), at most the seconds
    /// given; the screen then.
    /// </summary>
    internal static string[] WaitFor(StartedGame game, string line, double seconds)
    {
        // Matches by prefix, so a path with an unfinished quoted text also matches. The line
        // doubles as the failure text.
        return WaitFor(game, shown => shown.StartsWith(line), seconds, line);
    }

    /// <summary>
    /// Runs the game until the screen shows a line that matches, at most the seconds given; the screen then.
    /// </summary>
    internal static string[] WaitFor(StartedGame game, Func<string, bool> matches, double seconds, string what)
    {
        // The screen is read before each wait. With 5 seconds, that gives checks at 0, 0.5 … 5 and
        // ten waits; the check at 5 fails if nothing matched.
        for (double waited = 0; ; waited += 0.5)
        {
            string[] screen = game.Run("screen");
            if (screen.Any(matches))
            {
                return screen;
            }
            // On failure, lists up to 40 screen lines, skipping the many BattleScene lines.
            Assert.True(waited < seconds, "not shown within " + seconds + " s: " + what + "\n" + string.Join("\n", screen.Where(shown => !shown.StartsWith("BattleScene")).Take(40)));
            game.Run("wait 0.5");
        }
    }

    [Fact]
    public void AWonBattleCountsForTheWinBattlesQuestsAndALostOneDoesNot()
    {
        PvERequests requests = Requests();
        PlayerRecord player = Player(energy: 50);
        // A daily quest in progress, to show which battle ends advance it.
        player.Quests = new List<QuestRecord> { new QuestRecord { Id = 101, Type = "QUEST_TYPE_DAILY", State = QuestRecord.InProgress } };

        Start(requests, player, 101, 1);
        End(requests, player, 101, false, 0);
        // A loss leaves the quest at 0. The win after it brings it to 1.
        Assert.Equal(0, player.Quests[0].Progress);

        Start(requests, player, 101, 1);
        End(requests, player, 101, true, 3);
        Assert.Equal(1, player.Quests[0].Progress);
    }

    internal static PlayerStore NewServerState()
    {
        // Removes the server state file and the client settings file, so the next game starts from
        // seed data unless this store is saved.
        File.Delete(GameServer.DefaultStateFile);
        File.Delete(Path.Combine(Application.persistentDataPath, SettingsService.SettingsFileName));
        return new PlayerStore(SeedData.Load(GameServer.DefaultDataFile), GameServer.DefaultStateFile);
    }

    private static PvERequests Requests()
    {
        GameBalancing balancing = GameBalancing.Load(GameBalancing.DefaultResourcesDirectory);
        // Writes to a temporary file, so server-only tests never touch the state file the game
        // reads.
        PlayerStore store = new PlayerStore(SeedData.Load(GameServer.DefaultDataFile), Path.Combine(Path.GetTempPath(), "pve-tests-unsaved.json"));
        // A fixed seed gives the same random sequence on each run, so results repeat.
        return new PvERequests(balancing, new HeroRequests(balancing), new EventRequests(store, balancing), new System.Random(1));
    }

    /// <summary>
    /// A player of level 1 with one hero in team 1, an empty team 2, and the PvE energy given.
    /// </summary>
    private static PlayerRecord Player(int energy)
    {
        // One hero, id 1, in team 1, and an empty team 2. This is what makes teamId 2 a start with
        // no heroes.
        return new PlayerRecord
        {
            Profile = new PlayerProfile { Name = "Tester", Level = 1 },
            Currencies = new Dictionary<string, int> { { "PvE_ENERGY", energy }, { "SoftCurrency", 0 } },
            Heroes = new List<HeroRecord> { new HeroRecord { Id = 1, ConfigId = 1, StarValue = 1, Level = 1 } },
            Teams = new List<TeamRecord> { new TeamRecord { Id = 1, HeroIds = new List<long> { 1 } }, new TeamRecord { Id = 2, HeroIds = new List<long>() } },
            Tickets = new List<TicketRecord>()
        };
    }

    private static void Start(PvERequests requests, PlayerRecord player, int battleId, int teamId)
    {
        // The ids are plain ints, so concatenation yields valid JSON. The document is disposed
        // once the request returns.
        using (JsonDocument request = JsonDocument.Parse("{\"battleId\": " + battleId + ", \"teamId\": " + teamId + "}"))
        {
            requests.StartBattle(player, request.RootElement, 0);
        }
    }

    private static void End(PvERequests requests, PlayerRecord player, int battleId, bool won, int stars)
    {
        // Writes true or false by hand, because bool's own text is "True" or "False", which JSON
        // does not accept.
        using (JsonDocument request = JsonDocument.Parse("{\"battleId\": " + battleId + ", \"won\": " + (won ? "true" : "false") + ", \"stars\": " + stars + "}"))
        {
            requests.EndBattle(player, request.RootElement, 0);
        }
    }
}
