/*
 * Drives a started game by text commands ("click", "wait", "drag", "screen") and asserts on the
 * lines the screen command prints, each an object path followed by its text or its [image …].
 * After a match, it reads back the player records the server saved. Tests that need a particular
 * server state either start a game with keepServerState: true or rewrite the state file through
 * PlayerStore before starting. The last two tests call PvPRequests directly on a store built from
 * the seed data. That store points at a temporary file, not the server's default state file.
 * WinMatch, OpenLobby and PvETests.WaitFor hold the steps the UI tests share.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Services;
using RiftWorldsServer;
using Xunit;

/// <summary>
/// PvP from the Home screen: the PvP home with the league and points, matchmaking, the PvP battle and
/// its result, the leaderboards and their rewards; and the server's rules for matchmaking and a match's
/// end.
/// </summary>
public class PvPTests
{
    /// <summary>
    /// Path prefixes of the dialogs' objects as the screen prints them; each asserted line is one
    /// of these, a child path, a space and the text or image.
    /// </summary>
    private const string Lobby = "PvPHomeScreenDialog(Clone)/UICanvas/";
    private const string MatchUp = "PvPMatchMakingPopupDialog(Clone)/UICanvas/Background/MatchUpPanel/";
    private const string Drop = "DropPhaseDialog(Clone)/UICanvas/";
    private const string Result = "BattleResultDialog(Clone)/UICanvas/";
    private const string TeamBar = "FightPhaseDialog(Clone)/UICanvas/Fightbar/TeamPanelLayouter/";
    private const string Boards = "PvPLeaderboardsDialog(Clone)/UICanvas/";
    /// <summary>
    /// The first tab's list of the leaderboards dialog, which is the daily board, as the last
    /// test's tab clicks show.
    /// </summary>
    private const string Daily = Boards + "TabControl/TabPanel1/PvPLeaderboardList(Clone)/ScrollRect/Content/";
    /// <summary>
    /// Crowns and Chest are panels inside the battle result dialog, so their paths build on Result.
    /// </summary>
    private const string Crowns = Result + "PvPCrownChest(Clone)/CrownChestPanel/";
    private const string Chest = Result + "PvPChestReward(Clone)/";
    private const string Pause = "BattlePauseMenuPopup(Clone)/UICanvas/Background/";

    [Fact]
    public void ThePvPHomeShowsThePlayersLeagueAndPoints()
    {
        using (StartedGame game = OpenLobby())
        {
            string[] screen = game.Run("screen");
            Assert.Contains(Lobby + "LeagueInfo/LeagueName \"Bronze league\"", screen);
            Assert.Contains(Lobby + "LeagueInfo/LeagueScore \"480 points\"", screen);
            Assert.Contains(Lobby + "CrownChestPanel/CounterLabel \"Crowns 10/10\"", screen);
            Assert.Contains("PvPHomeScreenDialog(Clone)/WorldMapContainer/Worlds/PvPIsland(Clone)/NamePlateCanvas/NamePlateImage/NameText \"Arena\"", screen);
        }
    }

    [Fact]
    public void WonMatchesBringPointsAPromotionCrownsForTheHeroesDefeatedAChestEventPointsAndTheDailyBoardThenLeadBackToThePvPHome()
    {
        using (StartedGame game = OpenLobby())
        {
            game.Run("click " + Lobby + "BottomBar/StartButton");
            game.Run("wait 1");
            Assert.Contains(MatchUp + "OpponentName \"Brann\"", game.Run("screen"));
            // One energy goes when an opponent is found: 7 here, while a refused matchmaking
            // leaves 8.
            Assert.Equal(7, ServiceRegistry.Get<ResourceService>().GetResourceByType(ResourceTypes.PvP_ENERGY).Amount);

            // The promotion banner is the line WinMatch waits for; the lambda checks the fight's
            // team bar before the speed-up click.
            string[] screen = WinMatch(game, Result + "PvPLeaguePromotion(Clone)/Background/BannerImage/LeagueName \"Silver league\"", fight =>
            {
                Assert.Contains(TeamBar + "PlayerPanel/LblName \"Aria\"", fight);
                Assert.Contains(TeamBar + "EnemyPanel/LblName \"Brann\"", fight);
                Assert.Contains(TeamBar + "EnemyPanel/Icon/LeaderImage [image Sprites/Heroes/Icons/2]", fight);
            });
            // A win brings 30 points: the seeded 480 plus 30 gives 510, the same value the lobby
            // shows later.
            Assert.Contains(Result + "PvPBottomBar(Clone)/ScoreLabel \"510 points + 30\"", screen);
            // 12 of 10 crowns is the seeded 10 plus one for each of the two defeated heroes
            // counted below.
            Assert.Contains(Crowns + "CounterLabel \"Crowns 12/10\"", screen);
            Assert.Contains(Crowns + "ProgressBar/BgBar/Label \"10/10\"", screen);
            // The opponent's loss is saved on the server too, while this game is still running.
            Assert.Equal(430, Saved("seed-device-2").PvP.Points);
            PlayerRecord aria = Saved(StartedGame.SeasonedPlayerDevice);
            Assert.NotNull(aria.Chests.Slots[3]);
            // A win adds 100 event points: 250 here, 350 after the second win.
            Assert.Equal(250, aria.EventPoints[2]);

            game.Run("click " + Result + "PvPLeaguePromotion(Clone)/OkButton");
            game.Run("wait 0.5");
            // Two DeadHeroIcon lines match the two crowns won; the asserted paths include the
            // "(Clone)" suffix.
            Assert.Equal(2, game.Run("screen").Count(line => line.StartsWith(Result + "PvPCrownChest(Clone)/Overlay/Heroes/DeadHeroIcon(Clone)")));
            PvETests.WaitFor(game, Chest + "BigChest ", 3);
            game.Run("wait 1.5");
            screen = game.Run("screen");
            Assert.Contains(Crowns + "CollectButton/Text \"Open\"", screen);
            // With the chest full, the progress bar gives way to the Open button, and slot 3 was
            // still free, so no "slots full" note shows.
            Assert.DoesNotContain(screen, line => line.StartsWith(Crowns + "ProgressBar"));
            Assert.DoesNotContain(screen, line => line.StartsWith(Chest + "ChestPosition/SlotsFull"));

            game.Run("click " + Result + "PvPNavigation(Clone)/NextButton");
            // The daily board holds this day's points only: 30 after one win.
            screen = PvETests.WaitFor(game, Daily + "ScrollListPvPLeaderboardGoldCell(Clone)/ScoreLabel \"30 points\"", 5);
            Assert.Contains(Boards + "TabControl/StatsArea/LeagueLabel \"Silver league\"", screen);
            game.Run("click " + Boards + "BackButton(Clone)");
            game.Run("wait 1");
            Assert.Contains(Lobby + "LeagueInfo/LeagueScore \"510 points\"", game.Run("screen"));
            game.Run("click " + Lobby + "HomeButton(Clone)");
            game.Run("wait 1");
            Assert.Contains(game.Run("screen"), line => line.StartsWith("HomeScreenDialog(Clone)/UICanvas/PvPButton "));
        }

        // State is kept, so the chest slot filled above stays taken and the second win shows
        // "Chest slots full" instead.
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice, keepServerState: true))
        {
            game.Run("click HomeScreenDialog(Clone)/UICanvas/PvPButton");
            game.Run("wait 1");
            game.Run("click " + Lobby + "BottomBar/StartButton");
            WinMatch(game, Chest + "ChestPosition/SlotsFull/Text \"Chest slots full\"");
            Assert.Equal(350, Saved(StartedGame.SeasonedPlayerDevice).EventPoints[2]);
            game.Run("click " + Result + "PvPNavigation(Clone)/NextButton");
            // The daily points add up over the day: 30 + 30 = 60.
            PvETests.WaitFor(game, Daily + "ScrollListPvPLeaderboardGoldCell(Clone)/ScoreLabel \"60 points\"", 5);
        }
    }

    [Fact]
    public void AnotherPlayerFindsAnOpponentWhoseLeaderIdTheirHeroesLackAndQuittingEndsTheMatchLostOnTheServer()
    {
        using (StartedGame game = new StartedGame("seed-device-2"))
        {
            game.Run("click HomeScreenDialog(Clone)/UICanvas/PvPButton");
            game.Run("wait 1");
            game.Run("click " + Lobby + "BottomBar/StartButton");
            game.Run("wait 1");
            // The opponent's leader shows hero icon 6, which the test's name says none of this
            // player's own heroes has.
            Assert.Contains(MatchUp + "OpponentBackground/OppenentLeaderCell/HeroImage [image Sprites/Heroes/Icons/6]", game.Run("screen"));

            PvETests.WaitFor(game, Drop + "OptionsButton", 10);
            game.Run("click " + Drop + "OptionsButton");
            game.Run("wait 0.5");
            game.Run("click " + Pause + "ButtonBar/QuitBattleButton");
            // Quitting from the pause menu ends the match lost and leads back to the PvP home with
            // 430 points.
            string[] screen = PvETests.WaitFor(game, Lobby + "LeagueInfo/LeagueScore \"430 points\"", 5);
            Assert.Contains(Lobby + "CurrencyBars(Clone)/CurrencyBarPvPLong/PvP_ENERGY/CurrencyAmountText \"4\"", screen);
            PlayerRecord brann = Saved("seed-device-2");
            // OpponentId returns to 0 once the match has ended, as a long.
            Assert.Equal(new object[] { 430, 0L }, new object[] { brann.PvP.Points, brann.PvP.OpponentId });
            // The opponent, the seasoned player, gains the 30 a win brings: 480 + 30 = 510.
            Assert.Equal(510, Saved(StartedGame.SeasonedPlayerDevice).PvP.Points);
        }
    }

    [Fact]
    public void TheLeaderboardsRankThePlayersByTheDaysPointsWeeklyByLeagueAndGloballyAndShowTheRewards()
    {
        // Builds the state the server will load: deleting the file and reloading the seed data
        // resets everyone before the edits below are saved.
        File.Delete(GameServer.DefaultStateFile);
        PlayerStore store = new PlayerStore(SeedData.Load(GameServer.DefaultDataFile), GameServer.DefaultStateFile);
        // Day counts whole days since the Unix epoch, 86400 seconds each, as the records' Day
        // field holds it.
        long today = DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 86400;
        PvPRecord aria = store.Players.First(player => player.DeviceId == StartedGame.SeasonedPlayerDevice).PvP;
        PvPRecord brann = store.Players.First(player => player.DeviceId == "seed-device-2").PvP;
        PvPRecord cyra = store.Players.First(player => player.DeviceId == "seed-device-3").PvP;
        aria.Day = brann.Day = today;
        aria.DayPoints = 30;
        brann.DayPoints = 60;
        // Cyra has the most points but from yesterday, so the daily board leaves her out while the
        // global board ranks her first.
        cyra.Day = today - 1;
        cyra.DayPoints = 90;
        store.Save();

        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice, keepServerState: true))
        {
            game.Run("click HomeScreenDialog(Clone)/UICanvas/PvPButton");
            game.Run("wait 1");
            game.Run("click " + Lobby + "BottomBar/LeaderboardButton");
            game.Run("wait 1");
            string[] screen = game.Run("screen");
            Assert.Contains(Daily + "ScrollListPvPLeaderboardGoldCell(Clone)/PlayerNameLabel \"Brann\"", screen);
            Assert.Contains(Daily + "ScrollListPvPLeaderboardSilverCell(Clone)/ScoreLabel \"30 points\"", screen);
            Assert.DoesNotContain(screen, line => line.StartsWith(Daily) && line.EndsWith("\"Cyra\""));
            // 12 matches won is the seeded count; a won match raises it to 13, as the last test
            // shows.
            Assert.Contains(Boards + "TabControl/StatsArea/MatchesWonLabel \"<color=#75E0FF>Matches won:</color> <color=#FFFFFF>12</color>\"", screen);

            game.Run("click " + Boards + "TabControl/WeeklyTabButton");
            game.Run("wait 1");
            // The weekly board ranks by league, listing only Aria and Brann here, while the global
            // button lists all three players by points.
            Assert.Equal(new[] { "\"Aria\"", "\"Brann\"" }, Names(game.Run("screen"), "TabPanel2/PvPLeaderboardList(Clone)/"));
            game.Run("click " + Boards + "TabControl/TabPanel2/GlobalButton");
            game.Run("wait 1");
            Assert.Equal(new[] { "\"Cyra\"", "\"Aria\"", "\"Brann\"" }, Names(game.Run("screen"), "TabPanel2/PvPLeaderboardList(Clone)/"));

            game.Run("click " + Boards + "TabControl/DailyTabButton");
            game.Run("click " + Boards + "TabControl/StatsArea/RewardsButton");
            game.Run("wait 1");
            screen = game.Run("screen");
            // The rewards view replaces the tab control, and its second grid row holds a
            // PvPDailyRewardCell.
            Assert.Contains(screen, line => line.StartsWith(Boards + "DailyRewards/RewardScroll/Content/HeroGridRow(Clone)#2/PvPDailyRewardCell(Clone)/PlayerBackground "));
            Assert.DoesNotContain(screen, line => line.StartsWith(Boards + "TabControl/"));
        }
    }

    [Fact]
    public void FightWithoutPvPEnergyIsRefusedWithTheShopsMessage()
    {
        using (StartedGame game = OpenLobby())
        {
            // Energy is zeroed on the client alone, so the refusal comes from the game's own
            // message box and no matchmaking popup opens.
            ServiceRegistry.Get<ResourceService>().SetResource(ResourceTypes.PvP_ENERGY, 0, 0f);
            game.Run("click " + Lobby + "BottomBar/StartButton");
            game.Run("wait 1");
            string[] screen = game.Run("screen");
            Assert.Contains(screen, line => line.StartsWith("MessageBox") && line.Contains("Not enough"));
            Assert.DoesNotContain(screen, line => line.StartsWith("PvPMatchMakingPopupDialog"));
        }
    }

    [Fact]
    public void WithNoOpponentNearTheServerRefusesAndThePopupCloses()
    {
        File.Delete(GameServer.DefaultStateFile);
        PlayerStore store = new PlayerStore(SeedData.Load(GameServer.DefaultDataFile), GameServer.DefaultStateFile);
        // At 2000 points no seeded player is within the 300 points the server's log line names.
        store.Players.First(player => player.DeviceId == StartedGame.SeasonedPlayerDevice).PvP.Points = 2000;
        store.Save();

        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice, keepServerState: true))
        {
            game.Run("click HomeScreenDialog(Clone)/UICanvas/PvPButton");
            game.Run("wait 1");
            game.Run("click " + Lobby + "BottomBar/StartButton");
            game.Run("wait 1");
            Assert.DoesNotContain(game.Run("screen"), line => line.StartsWith("PvPMatchMakingPopupDialog"));
            Assert.Contains(game.Log, line => line.Contains("refused pvpMatchmaking: no opponent within 300 points of 2000"));
            // A refused matchmaking spends no energy: the amount stays at 8.
            Assert.Equal(8, ServiceRegistry.Get<ResourceService>().GetResourceByType(ResourceTypes.PvP_ENERGY).Amount);
        }
    }

    [Fact]
    public void TheServerRefusesMatchmakingBelowTheGateWithoutEnergyOrWithoutAnOpponentNear()
    {
        PlayerStore store;
        PvPRequests requests = Requests(out store);
        PlayerRecord aria = store.Players.First(player => player.DeviceId == StartedGame.SeasonedPlayerDevice);

        // Each step removes the previous cause of refusal so that only the next one trips: a level
        // below the gate, then no energy, then no opponent near.
        aria.Profile.Level = 4;
        Assert.Throws<RequestRefusedException>(() => requests.FindOpponent(aria));
        aria.Profile.Level = 12;
        aria.Currencies["PvP_ENERGY"] = 0;
        Assert.Throws<RequestRefusedException>(() => requests.FindOpponent(aria));
        aria.Currencies["PvP_ENERGY"] = 1;
        aria.PvP.Points = 2000;
        Assert.Throws<RequestRefusedException>(() => requests.FindOpponent(aria));
        // The refusal for distance leaves the energy untouched.
        Assert.Equal(1, aria.Currencies["PvP_ENERGY"]);
    }

    [Fact]
    public void AMatchsEndMovesBothPlayersPointsAndLeagues()
    {
        PlayerStore store;
        PvPRequests requests = Requests(out store);
        PlayerRecord aria = store.Players.First(player => player.DeviceId == StartedGame.SeasonedPlayerDevice);
        PlayerRecord brann = store.Players.First(player => player.DeviceId == "seed-device-2");
        // 490 against 510 puts Brann in reach, and Brann is set into Silver so that the loss can
        // drop him back to Bronze.
        aria.PvP.Points = 490;
        brann.PvP.Points = 510;
        brann.PvP.League = "Pvp_SILVER";

        requests.FindOpponent(aria);
        End(requests, aria, true);

        // A win gives +30, 490 → 520, and a promotion to Silver; WinCount goes from 12 to 13 and
        // the streak to 2.
        Assert.Equal(new object[] { 520, "Pvp_SILVER", 13, 2 }, new object[] { aria.PvP.Points, aria.PvP.League, aria.PvP.WinCount, aria.PvP.WinStreak });
        // The loser loses 20 points, 510 → 490, falls back to Bronze and loses his streak.
        Assert.Equal(new object[] { 490, "Pvp_BRONZE", 5, 0 }, new object[] { brann.PvP.Points, brann.PvP.League, brann.PvP.WinCount, brann.PvP.WinStreak });
        // A second end for the same match is refused.
        Assert.Throws<RequestRefusedException>(() => End(requests, aria, true));
    }

    /// <summary>
    /// Fights the match found with three heroes, twice as fast, until its won result shows the line; the
    /// screen then.
    /// </summary>
    private static string[] WinMatch(StartedGame game, string line, Action<string[]> checkFight = null)
    {
        // The "#3" suffix marks the third HeroCell of the same name, so waiting for it means three
        // heroes are listed.
        PvETests.WaitFor(game, Drop + "PlacementController/DropHeroScroller/HeroesScroll/Content/HeroCell(Clone)#3 ", 10);
        game.Run("wait 3");
        for (int i = 0; i < 3; i++)
        {
            // Each drag takes the first hero cell, the one without a suffix, onto the battlefield,
            // so three drags place three heroes.
            game.Run("drag " + Drop + "PlacementController/DropHeroScroller/HeroesScroll/Content/HeroCell(Clone) " + Drop + "Battlefield");
        }
        // After three placements the mana panel reads 3/14.
        Assert.Contains(Drop + "ManaPanel/ManaText \"3/14\"", game.Run("screen"));
        game.Run("click " + Drop + "PlayButton");
        // The fight's screen, taken once the speed button shows, is the one the optional check
        // sees.
        string[] fight = PvETests.WaitFor(game, "FightPhaseDialog(Clone)/UICanvas/SpeedX2Button", 3);
        if (checkFight != null)
        {
            checkFight(fight);
        }
        game.Run("click FightPhaseDialog(Clone)/UICanvas/SpeedX2Button");
        // A won fight can take long even at double speed, hence the 40 seconds.
        return PvETests.WaitFor(game, line, 40);
    }

    private static StartedGame OpenLobby()
    {
        StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice);
        game.Run("click HomeScreenDialog(Clone)/UICanvas/PvPButton");
        game.Run("wait 1");
        return game;
    }

    /// <summary>
    /// The names on a weekly board, in its order.
    /// </summary>
    private static string[] Names(string[] screen, string list)
    {
        // Keeps the list's PlayerNameLabel lines in screen order and cuts each at its first space,
        // leaving the quoted name, such as "\"Aria\"".
        return screen.Where(line => line.StartsWith(Boards + "TabControl/" + list) && line.Contains("/PlayerNameLabel "))
            .Select(line => line.Substring(line.IndexOf(" ") + 1)).ToArray();
    }

    /// <summary>
    /// A player as the running server saved it.
    /// </summary>
    internal static PlayerRecord Saved(string deviceId)
    {
        // Loads the seed data and the server's default state file anew, so the record returned is
        // what the server wrote last.
        PlayerStore store = new PlayerStore(SeedData.Load(GameServer.DefaultDataFile), GameServer.DefaultStateFile);
        return store.Players.First(player => player.DeviceId == deviceId);
    }

    private static PvPRequests Requests(out PlayerStore store)
    {
        // The store's state path is a temporary file, so these calls work apart from the server's
        // default state file.
        store = new PlayerStore(SeedData.Load(GameServer.DefaultDataFile), Path.Combine(Path.GetTempPath(), "pvp-tests-unsaved.json"));
        GameBalancing balancing = GameBalancing.Load(GameBalancing.DefaultResourcesDirectory);
        return new PvPRequests(store, balancing, new ChestRequests(balancing, new Random()), new EventRequests(store, balancing), new Random());
    }

    private static void End(PvPRequests requests, PlayerRecord player, bool won)
    {
        // The body sent holds the match's result and no defeated heroes; the end time is the
        // current Unix time in seconds.
        using (JsonDocument request = JsonDocument.Parse("{\"won\": " + (won ? "true" : "false") + ", \"heroesDefeated\": 0}"))
        {
            requests.EndMatch(player, request.RootElement, DateTimeOffset.UtcNow.ToUnixTimeSeconds());
        }
    }
}
