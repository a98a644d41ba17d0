/*
 * Drives the running game through text commands to check the tutorial's flow from start to end.
 * Each test starts a StartedGame for a device and sends "click", "drag", "wait" and "screen"
 * commands through Run. It then checks the returned screen lines together with the models and
 * services in the registries. A screen line is an object path followed by a space and the object's
 * text or image, so a path constant ending in a space matches one object and whatever it shows.
 * Close dismisses the tutorial's message by tapping its catch-all background. TakesTaps reads a
 * graphic's raycast flag, which is how the tests see what the tutorial's mask lets through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Signals;
using RiftWorldsServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests
{
    /// <summary>
    /// The fresh player of Players.json, whose initial tutorial goes on on Home with a third hero for the team.
    /// </summary>
    private const string NewPlayerDevice = "seed-device-4";
    private const string Message = "Boot/TutorialManager/TutorialMessage(Clone)/UICanvas/";
    /// <summary>
    /// The trailing space ends the object's path, so a match on this prefix plus the opening words
    /// of a quoted text picks out one message however long it is.
    /// </summary>
    private const string MessageText = Message + "LeftElements/SpeechBubble/MessageText ";
    private const string Pointers = "Boot/TutorialManager/TutorialPointers(Clone)/";
    private const string Home = "HomeScreenDialog(Clone)/UICanvas/";
    private const string TeamSetup = "TeamSetupDialog(Clone)/UICanvas/";
    /// <summary>
    /// The team's hero grid on the setup dialog, the drop target when a hero is dragged out of the
    /// collection.
    /// </summary>
    private const string Team = TeamSetup + "TeamSelection/TabPanel2/ScrollGridHero";
    private const string CollectionHero = TeamSetup + "HeroCollection/HeroCollectionGrid/Content/HeroGridRow(Clone)/HeroCell(Clone)";
    /// <summary>
    /// The trailing space makes this match the arrow image whatever image it shows, so waiting on
    /// it waits only for the arrow pointer to appear.
    /// </summary>
    private const string Arrow = Pointers + "Arrow/ArrowImage ";
    private const string Drop = "DropPhaseDialog(Clone)/UICanvas/";
    private const string Fight = "FightPhaseDialog(Clone)/UICanvas/";
    private const string Result = "BattleResultDialog(Clone)/UICanvas/";
    private const string Map = "WorldMap(Clone)/";
    private const string Levels = Map + "UICanvas/LevelPanel/Background/PvEList/LevelsScroll/ScrollRect/Content/";
    private const string Setup = "BattleSetupDialog(Clone)/UICanvas/";

    [Fact]
    public void ANewPlayerStartsInTheFirstBattleAndIsLedThroughBothBattlesSummonsAndTheFirstTeamSetup()
    {
        // A fresh random device id is one the server has no record of, so the game starts as a
        // brand new player, right in the first battle.
        using (StartedGame game = new StartedGame(Guid.NewGuid().ToString()))
        {
            // Every tutorial hook dispatched during the whole run is collected here and checked
            // once the run is over.
            List<TutorialHooks> hooks = new List<TutorialHooks>();
            SignalRegistry<TutorialHooks>.Get<ExecuteTutorialHookSignal>().AddListener(hooks.Add);
            // WaitFor returns the screen lines once one of them starts with the given text, here
            // only the opening words of the welcome message.
            string[] screen = PvETests.WaitFor(game, MessageText + "\"Welcome to the Rift", 5);
            Assert.Contains(Drop + "WavePanel/WaveText \"Wave 1/2\"", screen);
            // 101 is the battle id expected for the first tutorial battle; 201, checked later, is
            // the id expected for the second.
            Assert.Equal(101, ModelRegistry.Get<BattleModel>().Battle.Id);

            // Passing the next message's opening words makes Close wait until that message is
            // shown; null only closes.
            Close(game, "\"Drag a hero onto the battlefield");
            Close(game, null);
            // The finger pointer marks the drag step, so the drag below is sent only once the hint
            // is on screen.
            PvETests.WaitFor(game, Pointers + "Finger ", 2);
            game.Run("drag " + Drop + "PlacementController/DropHeroScroller/HeroesScroll/Content/HeroCell(Clone) " + Drop + "Battlefield");
            PvETests.WaitFor(game, Arrow, 2);
            // While the tutorial points at Play, the mask must leave that button able to take
            // taps.
            Assert.True(TakesTaps(Drop + "PlayButton"));
            game.Run("click " + Drop + "PlayButton");
            // The mask takes the taps on what it covers: the fight's Options opens no pause menu.
            game.Run("click " + Fight + "OptionsButton");
            Assert.DoesNotContain(game.Run("screen"), line => line.StartsWith("BattlePauseMenuPopup(Clone)"));

            // The second wave brings the tutorial's helper; its ultimate is the one to use. Autoplay, under the
            // mask, stays off, so no ultimate goes before the prompt, which comes while the tank still stands.
            PvETests.WaitFor(game, MessageText + "\"More enemies are coming", 20);
            // Closing the second wave's message brings the arrow back onto Play, which starts the
            // next wave.
            Close(game, null);
            PvETests.WaitFor(game, Arrow, 2);
            game.Run("click " + Drop + "PlayButton");
            // The Autoplay tap lands under the mask, so the model's automatic ultimate flag has to
            // stay false.
            game.Run("click " + Fight + "AutoplayButton");
            Assert.False(ModelRegistry.Get<BattleModel>().AutomaticUltimateSkills);
            screen = PvETests.WaitFor(game, MessageText + "\"Your hero's ultimate skill is charged", 10);
            // The enemy health bar not reading 0% shows that the prompt came before the wave was
            // beaten.
            Assert.DoesNotContain(Fight + "Fightbar/TeamPanelLayouter/EnemyPanel/Healthbar/BgBar/Label \"0%\"", screen);
            // Button #2 holds the helper's icon, and its skill button is the one tapped once the
            // prompt is closed.
            Assert.Contains(Fight + "HeroBarScrollView/Viewport/Content/FightHeroButton(Clone)#2/SkillButton/HeroImage [image Sprites/Heroes/Icons/6]", screen);
            Assert.Contains(screen, line => line.StartsWith(Fight + "AutoplayButton "));
            Close(game, null);
            game.Run("click " + Fight + "HeroBarScrollView/Viewport/Content/FightHeroButton(Clone)#2/SkillButton");

            // At the battle's end the result screen, then the summon in the gacha dialog.
            screen = PvETests.WaitFor(game, MessageText + "\"Victory! You earned a summoning ticket.\"", 25);
            Assert.Contains(Result + "StarsDisplay(Clone)/WinBG/VictoryLabel \"Victory!\"", screen);
            Close(game, null);
            PvETests.WaitFor(game, Arrow, 3);
            game.Run("click " + Result + "HomeButton(Clone)");
            PvETests.WaitFor(game, Home + "GachaButton ", 5);
            // The short wait lets the home screen settle before the mask's tap targets are read.
            game.Run("wait 0.5");
            Assert.True(TakesTaps(Home + "GachaButton"));
            Assert.False(TakesTaps(Home + "HeroesButton"));
            // Shop is outside the mask's opening, so tapping it must not open the shop dialog.
            game.Run("click " + Home + "ShopButton");
            Assert.DoesNotContain(game.Run("screen"), line => line.StartsWith("ShopDialog(Clone)"));
            game.Run("click " + Home + "GachaButton");
            PvETests.WaitFor(game, "GachaDialog(Clone)/UICanvas/BottomBar/SummoningButton ", 3);
            // The wait gives the gacha dialog time to settle before the summon button is tapped.
            game.Run("wait 1");
            game.Run("click GachaDialog(Clone)/UICanvas/BottomBar/SummoningButton");
            PvETests.WaitFor(game, MessageText + "\"A new hero joins you!", 10);
            Close(game, null);
            game.Run("click GachaDialog(Clone)/UICanvas/BottomBar/ContinueButton");

            // The team setup, with the summoned hero dragged into the team.
            PvETests.WaitFor(game, MessageText + "\"Put your new hero into your team.\"", 5);
            Close(game, null);
            // Heroes is tapped after the message closes, and the finger then shows the collection
            // to team drag.
            game.Run("click " + Home + "HeroesButton");
            PvETests.WaitFor(game, Pointers + "Finger ", 3);
            game.Run("drag " + CollectionHero + " " + Team);
            game.Run("wait 0.5");
            game.Run("click " + TeamSetup + "HomeButton(Clone)");
            PvETests.WaitFor(game, MessageText + "\"Now let's set out on an adventure.\"", 5);
            Close(game, null);

            // The map: the second world, its level panel once the map's camera and the panel stand still.
            game.Run("click " + Home + "AdventureButton");
            PvETests.WaitFor(game, Arrow, 3);
            // Tapping the second world's name plate opens its level panel, where the first level
            // listed is expected to be "Hive Gate".
            game.Run("click " + Map + "WorldMapContainer/Worlds/World_02World/NamePlateCanvas/NamePlateImage/NameText");
            PvETests.WaitFor(game, Levels + "LevelListItem(Clone)/LevelNameText \"Hive Gate\"", 3);
            game.Run("wait 1");
            Assert.True(TakesTaps(Map + "UICanvas/LevelPanel/Background/PlayButton"));
            game.Run("click " + Map + "UICanvas/LevelPanel/Background/PlayButton");
            PvETests.WaitFor(game, Setup + "TitleBar(Clone)/Title \"Hive Gate\"", 3);
            PvETests.WaitFor(game, Arrow, 3);
            game.Run("click " + Setup + "BottomBar/StartButton");

            // The second battle: the autodrop places the team, and its ultimate is prompted again.
            PvETests.WaitFor(game, Drop + "AutodropButton ", 5);
            game.Run("wait 0.5");
            game.Run("click " + Drop + "AutodropButton");
            // Autodrop is expected to place two player heroes, the starting hero and the one just
            // summoned.
            Assert.Equal(2, ServiceRegistry.Get<HeroSpawnService>().GetSpawnedHeroesCount(Teams.Player));
            game.Run("wait 0.5");
            game.Run("click " + Drop + "PlayButton");
            PvETests.WaitFor(game, MessageText + "\"Use the ultimate skill again!\"", 10);
            Assert.Equal(201, ModelRegistry.Get<BattleModel>().Battle.Id);
            Close(game, null);
            game.Run("click " + Fight + "HeroBarScrollView/Viewport/Content/FightHeroButton(Clone)#2/SkillButton");

            // The level reached gives the second summon's ticket; the summon leads to the second team setup,
            // where seed-device-4 goes on.
            PvETests.WaitFor(game, MessageText + "\"You reached a new level and earned another ticket.\"", 30);
            Close(game, null);
            // The level-up dialog has to be dismissed before the arrow points to the result
            // screen's Home button.
            game.Run("click PlayerLevelUpDialog(Clone)/UICanvas/OkButton");
            PvETests.WaitFor(game, Arrow, 3);
            game.Run("click " + Result + "HomeButton(Clone)");
            PvETests.WaitFor(game, Home + "GachaButton ", 5);
            game.Run("wait 0.5");
            game.Run("click " + Home + "GachaButton");
            // A longer wait than on the first summon, as the gacha dialog opens here without a
            // prior wait for its button.
            game.Run("wait 1.5");
            game.Run("click GachaDialog(Clone)/UICanvas/BottomBar/SummoningButton");
            PvETests.WaitFor(game, MessageText + "\"Another hero for your team!\"", 10);
            Close(game, null);
            game.Run("click GachaDialog(Clone)/UICanvas/BottomBar/ContinueButton");
            PvETests.WaitFor(game, MessageText + "\"Put your new hero into your team.\"", 5);
            // After the second summon the player is expected at level 2 with three heroes, the
            // team's full count.
            Assert.Equal(2, ServiceRegistry.Get<PlayerService>().GetCurrentPlayer().Level);
            Assert.Equal(3, ServiceRegistry.Get<HeroService>().GetCurrentPlayerHeroCollectionCount());
            // The hooks must include the opened UI, the home screen and the closed message box
            // among those dispatched.
            Assert.Contains(TutorialHooks.UIOpened, hooks);
            Assert.Contains(TutorialHooks.HomeScreen, hooks);
            Assert.Contains(TutorialHooks.TUTORIALMESSAGEBOX_CLOSED, hooks);
        }
    }

    /// <summary>
    /// A player past the initial tutorial who has won the first world up to its sixth level, but has not
    /// had the sixth level's autoskill teaching, the seventh level's story nor a lost battle's teaching.
    /// </summary>
    [Fact]
    public void TheAutoskillAndLostBattleTeachingsAndAWorldsStoryShowOnTheirBattles()
    {
        // The server data is edited and saved before the game starts, so the game loads the edited
        // player.
        PlayerStore store = PvETests.NewServerState();
        PlayerRecord eira = store.Players.First(player => player.DeviceId == "seed-device-5");
        // Dropping these groups from the finished list makes the autoskill teaching, the losing
        // teaching and the story of level 1_7 due again.
        eira.Tutorial.Finished.RemoveAll(group => group == "AUTOSKILL" || group == "LOSE" || group == "PVE_STORY_1_7");
        // Three stars on battles 101 to 106 mark the first world's first six levels as won.
        eira.PvEStars = new Dictionary<int, int> { { 101, 3 }, { 102, 3 }, { 103, 3 }, { 104, 3 }, { 105, 3 }, { 106, 3 } };
        store.Save();

        using (StartedGame game = new StartedGame("seed-device-5", keepServerState: true))
        {
            game.Run("click " + Home + "AdventureButton");
            game.Run("wait 1");
            // An empty suffix selects the first level item in the hard list.
            OpenHardLevel(game, "");
            Assert.Contains(Setup + "TitleBar(Clone)/Title \"Stormy Heights\"", game.Run("screen"));
            game.Run("click " + Setup + "BottomBar/StartButton");
            game.Run("wait 3");
            // Three heroes are dropped so that the battle can be started with Play.
            PvETests.DropHeroes(game, 3);
            game.Run("click " + Drop + "PlayButton");
            PvETests.WaitFor(game, MessageText + "\"Tap Autoplay and your heroes use their ultimate skills on their own.\"", 5);
            Close(game, null);
            PvETests.WaitFor(game, Arrow, 2);
            game.Run("click " + Fight + "AutoplayButton");
            // Unlike in the first battle, Autoplay is the tap the tutorial asks for here, so the
            // flag turns on.
            Assert.True(ModelRegistry.Get<BattleModel>().AutomaticUltimateSkills);

            // The battle is expected to be lost within the time limit, which brings the defeat
            // teaching on the result screen.
            string[] screen = PvETests.WaitFor(game, MessageText + "\"Defeat! Make your heroes stronger or change your team, then try again.\"", 30);
            Assert.Contains(Result + "LoserHeroDisplay(Clone)/DefeatLabel \"Defeat\"", screen);
            Close(game, null);

            game.Run("click " + Result + "PvENavigation(Clone)/Buttons/ButtonWorldMap");
            game.Run("wait 2");
            // The "#2" suffix picks the second hard level, whose story opens before its battle
            // with a speaker on the right side.
            OpenHardLevel(game, "#2");
            game.Run("click " + Setup + "BottomBar/StartButton");
            screen = PvETests.WaitFor(game, Message + "RightElements/SpeechBubble/MessageText \"So you are the new summoner. The Grassland is mine!\"", 5);
            Assert.Contains(Message + "RightElements/HeroLabel \"Spotter Lynn\"", screen);
            // Closing the speaker's line must bring up the reply as the next message.
            Close(game, "\"Spotter Lynn! Your raids on the villages end today.\"");
        }
    }

    [Fact]
    public void ANewPlayerIsLedByTheInitialTutorialsMessagesAndMasksToItsEnd()
    {
        // This seeded player's tutorial goes on at the team step, so its message is on screen from
        // the start with no wait.
        using (StartedGame game = new StartedGame(NewPlayerDevice))
        {
            Assert.Contains(MessageText + "\"Put your new hero into your team.\"", game.Run("screen"));
            // Tapping the catch-all background closes the message, and the arrow then points at
            // Heroes.
            game.Run("click " + Message + "CatchAllBackground");
            game.Run("wait 1");
            Assert.Contains(Pointers + "Arrow/ArrowImage [image Sprites/MetaLoop/Tutorial/Arrow]", game.Run("screen"));
            Assert.True(TakesTaps(Home + "HeroesButton"));
            // The quest button lies outside the mask's opening while the tutorial runs.
            Assert.False(TakesTaps(Home + "QuestButton"));

            game.Run("click " + Home + "HeroesButton");
            game.Run("wait 2");
            Assert.Contains(Pointers + "Finger [image Sprites/MetaLoop/Tutorial/Finger]", game.Run("screen"));
            // The collection hero's image takes taps for the drag, while the details button stays
            // masked.
            Assert.True(TakesTaps(CollectionHero + "/Panel/HeroImage"));
            Assert.False(TakesTaps(TeamSetup + "BottomBar/DetailsButton"));

            game.Run("drag " + CollectionHero + " " + Team);
            game.Run("wait 1");
            Assert.Contains(Pointers + "Arrow/ArrowImage [image Sprites/MetaLoop/Tutorial/Arrow]", game.Run("screen"));
            // Once the hero is in the team, the arrow moves to the setup's Home button.
            Assert.True(TakesTaps(TeamSetup + "HomeButton(Clone)"));

            game.Run("click " + TeamSetup + "HomeButton(Clone)");
            game.Run("wait 2");
            Assert.Contains(MessageText + "\"Well done! Your quests show you what to do next.\"", game.Run("screen"));
            game.Run("click " + Message + "CatchAllBackground");
            game.Run("wait 2");

            // After the last message nothing under the tutorial manager stays on screen, the quest
            // button takes taps again, the player counts as finished, and no exception is logged.
            Assert.DoesNotContain(game.Run("screen"), line => line.StartsWith("Boot/TutorialManager/"));
            Assert.True(TakesTaps(Home + "QuestButton"));
            Assert.True(ServiceRegistry.Get<PlayerService>().GetCurrentPlayer().TutorialFinished);
            Assert.DoesNotContain(game.Log, line => line.StartsWith("Exception"));
        }
    }

    [Fact]
    public void TheFinishedTutorialDoesNotComeAgainAfterARestart()
    {
        using (StartedGame game = new StartedGame(NewPlayerDevice))
        {
            FinishInitialTutorial(game);
        }

        // The second game keeps the first game's server state, so it loads the player whose
        // tutorial is already finished.
        using (StartedGame game = new StartedGame(NewPlayerDevice, keepServerState: true))
        {
            game.Run("wait 1");
            Assert.DoesNotContain(game.Run("screen"), line => line.StartsWith("Boot/TutorialManager/"));
            Assert.True(TakesTaps(Home + "QuestButton"));
            Assert.True(ServiceRegistry.Get<PlayerService>().GetCurrentPlayer().TutorialFinished);
        }
    }

    [Fact]
    public void TheTutorialsTwoSummonsBringANewPlayerTwoHeroesItLacksForItsTeamOfThree()
    {
        // Runs the server's gacha requests directly, without a game, over twenty fixed random
        // seeds.
        GameBalancing balancing = GameBalancing.Load(GameBalancing.DefaultResourcesDirectory);
        for (int seed = 0; seed < 20; seed++)
        {
            PlayerRecord player = SeedData.Load(GameServer.DefaultDataFile).NewPlayer;
            // Two in the player's first ticket entry covers the two redemptions below.
            player.Tickets[0].Amount = 2;
            GachaRequests gacha = new GachaRequests(balancing, new System.Random(seed));
            gacha.RedeemTicket(player, JsonSerializer.SerializeToElement(new { ticketConfigId = 1 }));
            gacha.RedeemTicket(player, JsonSerializer.SerializeToElement(new { ticketConfigId = 1 }));
            // Three distinct hero config ids mean that each summon, for every seed, brought a hero
            // the player did not yet have.
            Assert.Equal(3, player.Heroes.Select(hero => hero.ConfigId).Distinct().Count());
        }
    }

    [Fact]
    public void ATeachingStartsOnceItsScreenIsOpenAndItsContentUnlocked()
    {
        using (StartedGame game = new StartedGame(NewPlayerDevice))
        {
            FinishInitialTutorial(game);
            game.Run("click " + Home + "HeroesButton");
            game.Run("wait 1");
            // With the initial tutorial finished, the hero screen alone starts no teaching.
            Assert.DoesNotContain(game.Run("screen"), line => line.StartsWith(Message));

            game.Run("click " + TeamSetup + "BottomBar/UpgradeButton");
            game.Run("wait 1");
            // Opening the upgrade view on the hero screen is what starts the feeding teaching.
            Assert.Contains(MessageText + "\"Feed heroes to this hero to make it stronger.\"", game.Run("screen"));
        }
    }

    /// <summary>
    /// Repeats the steps of the initial tutorial's last part, closing its two messages and dragging
    /// the hero, without checking anything along the way.
    /// </summary>
    private static void FinishInitialTutorial(StartedGame game)
    {
        game.Run("click " + Message + "CatchAllBackground");
        game.Run("wait 1");
        game.Run("click " + Home + "HeroesButton");
        game.Run("wait 2");
        game.Run("drag " + CollectionHero + " " + Team);
        game.Run("wait 1");
        game.Run("click " + TeamSetup + "HomeButton(Clone)");
        game.Run("wait 2");
        game.Run("click " + Message + "CatchAllBackground");
        game.Run("wait 2");
    }

    /// <summary>
    /// From the world map to the battle setup of a level of the first world's hard levels: the first, or "#2"
    /// for the second.
    /// </summary>
    private static void OpenHardLevel(StartedGame game, string level)
    {
        game.Run("click " + Map + "WorldMapContainer/Worlds/World_01World/NamePlateCanvas/NamePlateImage/NameText");
        // The wait lets the level panel open before the difficulty is switched to hard.
        game.Run("wait 1.5");
        game.Run("click " + Map + "UICanvas/LevelPanel/Background/PvEList/DifficultyContainer/HardButton");
        // The suffix, empty or "#2", picks which of the level items with this name is tapped.
        game.Run("click " + Levels + "LevelListItem(Clone)" + level);
        game.Run("click " + Map + "UICanvas/LevelPanel/Background/PlayButton");
        game.Run("wait 1");
    }

    /// <summary>
    /// Closes the tutorial's message; the next one's text, when given, is shown then.
    /// </summary>
    private static void Close(StartedGame game, string next)
    {
        game.Run("click " + Message + "CatchAllBackground");
        // The wait lets the closed message go before the next message is checked or the next tap
        // is sent.
        game.Run("wait 0.5");
        if (next != null)
        {
            PvETests.WaitFor(game, MessageText + next, 2);
        }
    }

    /// <summary>
    /// Whether the object at the path takes taps, which the tutorial's mask takes from all but what it points at.
    /// </summary>
    private static bool TakesTaps(string path)
    {
        // A path that finds no object, or an object without a Graphic, makes this throw, which
        // fails the test.
        return GameObject.Find(path).GetComponent<Graphic>().raycastTarget;
    }
}
