/*
 * Plays the started game through text commands and checks the screen dump, the log and the server
 * state it leaves behind. Run takes commands such as click, press, release, type, drag and wait.
 * For screen it returns one line per shown object path, with that object's text, image or slider
 * value, and the path prefixes below keep those lines short. Some tests skip the client and call
 * EventRequests on a server PlayerStore directly, then save it for a game that is started keeping
 * the server state. The tests cover point events, prime offers, settings and language, the rating
 * popup, the credits, the store toast, music and ambience, and the trackers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Heroes;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rating;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Settings.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using RiftWorldsServer;
using UnityEngine;
using Xunit;

public class EventsTests
{
    /// <summary>
    /// Path prefixes as the screen dump prints them; (Clone) is how Unity names instantiated
    /// prefabs.
    /// </summary>
    private const string Home = "HomeScreenDialog(Clone)/UICanvas/";
    private const string Events = "PointEventLogDialog(Clone)/UICanvas/";
    private const string Panel = Events + "TabControl/TabPanelContainer/PointEventPanel(Clone)/";
    private const string ProgressTiers = Panel + "ProgressBar/ProgressRewardTierList/ScrollRect/Content/";
    private const string Settings = "SettingsDialog(Clone)/UICanvas/Background/";
    private const string Feedback = "RatingPopup(Clone)/UICanvas/Container/SendFeedBackContainer/";
    /// <summary>
    /// Both prime offer tests start from this seeded device.
    /// </summary>
    private const string BrannDevice = "seed-device-2";

    /// <summary>
    /// As the seasoned player, the events screen shows the running event's tab, rank 2, 260 points
    /// to the next reward, Brann in the leaderboard's gold cell, tier 2 checked and tier 3 tagged;
    /// the rules popup lists the condition points.
    /// </summary>
    [Fact]
    public void TheEventButtonOpensTheRunningEventsWithThePlayersPointsTiersAndRules()
    {
        using (StartedGame game = OpenEvents(StartedGame.SeasonedPlayerDevice, false))
        {
            string[] screen = game.Run("screen");
            Assert.Contains(Events + "TabControl/TabButtonBar/PointEventTabButton(Clone)#2/Label \"Arena Week\"", screen);
            Assert.Contains(Panel + "StatsArea/RankLabel \"Rank: <color=#67fdff>2</color>\"", screen);
            Assert.Contains(Panel + "StatsArea/NextRewardLabel \"Next reward in <color=#67fdff>260 points</color>\"", screen);
            Assert.Contains(Panel + "LeaderboardArea/PvPLeaderboardList(Clone)/ScrollRect/Content/ScrollListPointEventLeaderboardGoldCell(Clone)/PlayerNameLabel \"Brann\"", screen);
            Assert.Contains(ProgressTiers + "PointEventProgressRewardTierCell(Clone)#2/Reward/Checkmark [image Sprites/MetaLoop/PointEvent/Checkmark]", screen);
            Assert.Contains(ProgressTiers + "PointEventProgressRewardTierCell(Clone)#3/Reward/Tag [image Sprites/MetaLoop/PointEvent/Tag]", screen);

            game.Run("click " + Panel + "PlayerStatsArea/RulesButton");
            Assert.Contains("PointEventRulesPopup(Clone)/UICanvas/Background/ConditionPointsLabel \"50 points\\n80 points\"", game.Run("screen"));
            Assert.DoesNotContain(game.Log, line => line.StartsWith("Exception"));
        }
    }

    [Fact]
    public void HoldingARewardShowsItsTooltipUntilReleased()
    {
        using (StartedGame game = OpenEvents(StartedGame.SeasonedPlayerDevice, false))
        {
            // press holds the pointer down without releasing: the tooltip must be up after a
            // second of holding and gone a second after the release.
            game.Run("press " + ProgressTiers + "PointEventProgressRewardTierCell(Clone)/Reward/RewardsList/ScrollRect/Content/RewardCell(Clone)/IconRewardComponent(Clone)");
            game.Run("wait 1");
            Assert.Contains(Events + "PossibleSCTooltip(Clone) [image Sprites/Tooltips/PossibleSCTooltip]", game.Run("screen"));

            game.Run("release");
            game.Run("wait 1");
            Assert.DoesNotContain(game.Run("screen"), line => line.Contains("PossibleSCTooltip"));
        }
    }

    [Fact]
    public void AWonBattleAddsTheEventsPointsAndGrantsTheTierItReaches()
    {
        // Works on the server's store directly with the default balancing, before any client
        // starts.
        PlayerStore store = PvETests.NewServerState();
        EventRequests events = new EventRequests(store, GameBalancing.Load(GameBalancing.DefaultResourcesDirectory));
        PlayerRecord aria = store.Players.First(player => player.DeviceId == StartedGame.SeasonedPlayerDevice);
        for (int battle = 0; battle < 6; battle++)
        {
            // All six wins share one timestamp, now, which falls inside the first event's window,
            // since its points grow.
            events.AddPoints(aria, "PVE_BATTLE_WON", DateTimeOffset.UtcNow.ToUnixTimeSeconds());
        }

        // 340 + 6 x 50 passes the 600 tier once; the second event counts PvP wins only.
        Assert.Equal(640, aria.EventPoints[1]);
        Assert.Equal(150, aria.EventPoints[2]);
        // Eight inbox entries, the last holding the reached tier's reward of 25 hard currency.
        Assert.Equal(8, aria.Inbox.Count);
        Assert.Equal(25, aria.Inbox.Last().Rewards.Single(part => part.Type == "HARD_CURRENCY").Amount);
        // Saved so the game started next, keeping server state, reads these points: the client
        // then shows rank 1 instead of 2, 640 points, and tier 3 checked instead of tagged.
        store.Save();

        using (StartedGame game = OpenEvents(StartedGame.SeasonedPlayerDevice, true))
        {
            string[] screen = game.Run("screen");
            Assert.Contains(Panel + "StatsArea/RankLabel \"Rank: <color=#67fdff>1</color>\"", screen);
            Assert.Contains(Panel + "PlayerStatsArea/PointsLabel \"640\"", screen);
            Assert.Contains(ProgressTiers + "PointEventProgressRewardTierCell(Clone)#3/Reward/Checkmark [image Sprites/MetaLoop/PointEvent/Checkmark]", screen);
        }
    }

    [Fact]
    public void EventsRunInTheirWindowAndAPlayerWithoutPointsIsUnrankedWithNoTierReached()
    {
        PlayerStore store = PvETests.NewServerState();
        EventRequests events = new EventRequests(store, GameBalancing.Load(GameBalancing.DefaultResourcesDirectory));
        bool created;
        // A device id that is new to the store, so the record is created and starts without event
        // points.
        PlayerRecord newcomer = store.FindOrCreate("events-test-newcomer", out created);
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        Dictionary<string, object> running = Event(events.GetEvents(newcomer, "POINT_BASED_EVENT", now), 0);
        Dictionary<string, object> myRank = (Dictionary<string, object>)((Dictionary<string, object>)running["leaderboard"])["myRank"];
        // -1 marks a player with no place on the leaderboard; every progress tier is NotReached,
        // and the ranks list holds only the three seeded names, in this order.
        Assert.Equal(-1, myRank["rank"]);
        Assert.All((IEnumerable<Dictionary<string, object>>)running["progressRewards"], tier => Assert.Equal(EventRequests.NotReached, tier["status"]));
        Assert.Equal(new object[] { "Brann", "Aria", "Cyra" }, ((IEnumerable<Dictionary<string, object>>)((Dictionary<string, object>)running["leaderboard"])["ranks"]).Select(rank => rank["name"]));
        // Asked at exactly the first event's EndTime, no event is returned, so an event has ended
        // by its EndTime.
        Assert.Empty((List<object>)((Dictionary<string, object>)events.GetEvents(newcomer, "POINT_BASED_EVENT", store.Events[0].EndTime))["events"]);

        // A PvP win at that same time records nothing: EventPoints stays null rather than becoming
        // an empty map.
        events.AddPoints(newcomer, "PVP_BATTLE_WON", store.Events[0].EndTime);
        Assert.Null(newcomer.EventPoints);
    }

    [Fact]
    public void PrimeOffersOpenByThemselvesOnceAndTheirBuyButtonGoesToTheShop()
    {
        // Declared outside the game's using block so the opened dialogs can still be checked after
        // the game is disposed.
        List<KeyValuePair<DialogNames, TransitionContext>> opened = new List<KeyValuePair<DialogNames, TransitionContext>>();
        using (StartedGame game = new StartedGame(BrannDevice))
        {
            string[] screen = game.Run("screen");
            // On start, both prime offers open by themselves: prime day at 250 of 500, and prime
            // time with a 20% bonus.
            Assert.Contains("PrimeDayOfferDialog(Clone)/UICanvas/Background/PrimeDayPanel/ProgressBar/BgBar/Label \"250/500\"", screen);
            Assert.Contains("PrimeTimeOfferDialog(Clone)/UICanvas/Background/PrimeTimePanel/BonusLabel \"+20%\"", screen);

            // Listening starts only here, so only dialogs opened by the clicks below are recorded.
            // Single then shows that the buy click opened exactly one dialog, the shop, with a
            // premium currency context.
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().AddListener((name, context) => opened.Add(new KeyValuePair<DialogNames, TransitionContext>(name, context)));
            game.Run("click PrimeTimeOfferDialog(Clone)/UICanvas/Background/GlobalPrimeShared/CloseButton");
            game.Run("click PrimeDayOfferDialog(Clone)/UICanvas/Background/GlobalPrimeShared/BottomBar/BuyButton");
            // The tracking line carries the shop source as its enum's integer value.
            Assert.Contains(game.Log, line => line.Contains("Tracking game_payment_shop_click: source " + (int)ElroRia.RiftWorlds.RiftWorldsClient.ShopSources.PRIME_DAY));
        }
        Assert.Equal(DialogNames.Shop, opened.Single().Key);
        Assert.Equal(ResourceTypes.Premium, ((CurrencyTypeContext)opened.Single().Value).Type);

        // On the second start with the saved state, neither offer opens again, and prime time
        // stays reachable from the side button bar.
        using (StartedGame game = new StartedGame(BrannDevice, keepServerState: true))
        {
            string[] screen = game.Run("screen");
            Assert.DoesNotContain(screen, line => line.Contains("OfferDialog"));
            Assert.Contains(screen, line => line.StartsWith(Home + "SideButtonBar/PrimeTimeButton "));
        }
    }

    [Fact]
    public void APrimeOfferWhoseWindowClosesClosesItsPopupAndButton()
    {
        using (StartedGame game = new StartedGame(BrannDevice))
        {
            // ToUnixTimeSeconds truncates, so this end lies at most one second ahead; waiting 3 s
            // leaves a margin for it to pass.
            long inOneSecond = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 1;
            ServiceRegistry.Get<PrimeTimeService>().SetPrimeTimeInfo(new PrimeTimeInfoVO { EndTime = inOneSecond, Bonus = 20 });
            Assert.True(ServiceRegistry.Get<PrimeTimeService>().IsValid());

            game.Run("wait 3");
            string[] screen = game.Run("screen");
            Assert.False(ServiceRegistry.Get<PrimeTimeService>().IsValid());
            // Only the expired prime time closes its popup and button; prime day, whose window is
            // untouched, stays open.
            Assert.DoesNotContain(screen, line => line.Contains("PrimeTimeOfferDialog") || line.Contains("PrimeTimeButton"));
            Assert.Contains(screen, line => line.StartsWith("PrimeDayOfferDialog(Clone)/"));
        }
    }

    [Fact]
    public void ASettingsToggleHoldsAfterARestartAndMutesTheMusic()
    {
        string device = "seed-device-5";
        using (StartedGame game = new StartedGame(device))
        {
            game.Run("click " + Home + "CurrencyBars(Clone)/CurrencyBarPvPLong/SettingsButton");
            // Clicking the music toggle's button sets its slider to 0. The second start, on the
            // saved state, must still show 0, with sound effects left at 1 and nothing playing
            // under MusicManager.
            game.Run("click " + Settings + "MusicToggle/Button");
            Assert.Contains(Settings + "MusicToggle [slider 0]", game.Run("screen"));
        }

        using (StartedGame game = new StartedGame(device, keepServerState: true))
        {
            game.Run("click " + Home + "CurrencyBars(Clone)/CurrencyBarPvPLong/SettingsButton");
            string[] screen = game.Run("screen");
            Assert.Contains(Settings + "MusicToggle [slider 0]", screen);
            Assert.Contains(Settings + "SoundEffectToggle [slider 1]", screen);
            Assert.Empty(Playing("MusicManager"));
        }
    }

    [Fact]
    public void ChoosingAnotherLanguageChangesTheShownTexts()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            game.Run("click " + Home + "CurrencyBars(Clone)/CurrencyBarPvPLong/SettingsButton");
            game.Run("click " + Settings + "Language/LanguageButton");
            // The second language item is German here, as the texts checked below show.
            game.Run("click SelectLanguageDialog(Clone)/UICanvas/Background/LanguageRect/ScrollRect/Content/LanguageItem(Clone)#2/Button");
            game.Run("click SelectLanguageDialog(Clone)/UICanvas/Background/CloseButton");

            string[] screen = game.Run("screen");
            // Both the settings dialog and the home screen under it show the new language, and the
            // setting is stored as de_DE.
            Assert.Contains(Settings + "Language/LanguageButton/Text \"Deutsch\"", screen);
            Assert.Contains(Settings + "MusicToggle/LabelOn \"An\"", screen);
            Assert.Contains(Home + "HeroesButton/Text \"Helden\"", screen);
            Assert.Equal("de_DE", ServiceRegistry.Get<SettingsService>().GetLanguageSetting());
        }
    }

    [Fact]
    public void AnUnknownLanguageFallsBackToTheFirst()
    {
        // Runs without a started game; a new SettingsService on fresh registries is enough.
        FreshGame.Reset();
        SettingsService settings = new SettingsService();

        // An unknown code is not kept: the setting becomes en_US, and texts are looked up in
        // English.
        settings.SetLanguageSetting("xx_XX");

        Assert.Equal("en_US", settings.GetLanguageSetting());
        Assert.Equal("Heroes", global::Core.Localization.Localize.Text("heroes_button"));
    }

    [Fact]
    public void FeedbackTypedInTheRatingPopupIsSentAndRatingTheGameOpensTheStoreAndTheServerKeepsIt()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            // Send stays off until feedback is typed; the field takes plain characters only, so the accent is dropped.
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.Rating, new RatingContext("quest"));
            // The popup is opened by signal with a quest context, not through a quest, and given a
            // second to appear.
            game.Run("wait 1");
            game.Run("click RatingPopup(Clone)/UICanvas/Container/AskForRatingContainer/DislikeGameButton");
            // Clicking send before anything is typed must send nothing, since only one feedback
            // line is expected below.
            game.Run("click " + Feedback + "SendFeadBackButton");
            game.Run("type " + Feedback + "FeadBackInputField More heroes, café!");
            game.Run("click " + Feedback + "SendFeadBackButton");
            game.Run("wait 1");
            // Lines are compared from Tracking onward, so any prefix the log adds is ignored.
            Assert.Equal(new[] { "Tracking feedback: More heroes, caf!" }, game.Log.Where(line => line.Contains("Tracking feedback")).Select(line => line.Substring(line.IndexOf("Tracking"))));
            Assert.Contains(game.Run("screen"), line => line.StartsWith("MessageBoxPopup"));

            // Opened again for the other branch: rating the game must log the store link being
            // opened and close the popup.
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.Rating, new RatingContext("quest"));
            game.Run("wait 1");
            game.Run("click RatingPopup(Clone)/UICanvas/Container/AskForRatingContainer/RateGameButton");
            game.Run("click RatingPopup(Clone)/UICanvas/Container/RateGameContainer/GoToStoreButton");
            game.Run("wait 1");

            Assert.Contains(game.Log, line => line.Contains("Application.OpenURL: market://details?id=com.game.client"));
            Assert.DoesNotContain(game.Run("screen"), line => line.StartsWith("RatingPopup"));
        }
        // The first player record is read back from the server's default data and state files
        // after the game is disposed, so the rating is checked as the server persisted it.
        Assert.True(new PlayerStore(SeedData.Load(GameServer.DefaultDataFile), GameServer.DefaultStateFile).Players[0].Rating.Rated);
    }

    [Fact]
    public void ADragEndingOnTheCreditsPointOpensTheCreditsAndExitLeavesThem()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            // A drag ending on the heroes button must not open the credits; only a drag ending on
            // the credits tap point does, within two seconds.
            game.Run("drag " + Home + "PanningArea " + Home + "HeroesButton");
            Assert.DoesNotContain(game.Run("screen"), line => line.StartsWith("CreditsDialog"));

            game.Run("drag " + Home + "PanningArea HomeScreenDialog(Clone)/HeroController/CreditsTapPoint");
            game.Run("wait 2");
            Assert.Contains("CreditsDialog(Clone)/UICanvas/CreditsContainer/CreditsScrollable/CreditsText \"Rift Worlds\\nA game by its team\\nThank you for playing!\"", game.Run("screen"));

            // The parade of heroes: each is born, stands idle for a while and makes way for the next.
            AsyncHeroModel parade = GameObject.Find("CreditsDialog(Clone)").GetComponentInChildren<AsyncHeroModel>();
            int firstHero = parade.HeroConfigId;
            game.Run("wait 3");
            // Three seconds later a different hero config id is shown, so the parade has moved on.
            Assert.NotEqual(firstHero, parade.HeroConfigId);

            game.Run("click CreditsDialog(Clone)/UICanvas/ExitButton");
            game.Run("wait 1");
            string[] screen = game.Run("screen");
            Assert.DoesNotContain(screen, line => line.StartsWith("CreditsDialog"));
            // Leaving the credits brings back the home screen with its English texts.
            Assert.Contains(Home + "HeroesButton/Text \"Heroes\"", screen);
        }
    }

    [Fact]
    public void NewStoreItemsShowAToastThatSlidesAway()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            // Dispatched directly: the toast's text is up by 1.5 s, and nothing of the handler is
            // on screen 4 s later.
            SignalRegistry.Get<PresentNewInGameItemsAvailableToastSignal>().Dispatch();
            game.Run("wait 1.5");
            Assert.Contains("Boot/ToastPopupHandler/UICanvas/Background/Text \"<color=#fffd76>New offers! </color>The store has new items.\"", game.Run("screen"));

            game.Run("wait 4");
            Assert.DoesNotContain(game.Run("screen"), line => line.Contains("ToastPopupHandler"));
        }
    }

    [Fact]
    public void TheMusicTheWorldsAmbienceAndTheFightsSoundsFollowTheScreensFromHomeThroughABattleAndBack()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            Assert.Equal(new[] { "audio/music/meta" }, Playing("MusicManager"));
            // Opening a dungeon level keeps the meta music and starts no ambience.
            PvETests.OpenDungeonLevel(game);
            Assert.Equal(new[] { "audio/music/meta" }, Playing("MusicManager"));
            Assert.Empty(Playing("AmbienceManager"));

            // The battle's scene is its battle point, with its world's ambience, until the fight starts.
            game.Run("click BattleSetupDialog(Clone)/UICanvas/BottomBar/StartButton");
            game.Run("wait 3");
            Assert.Equal(new[] { "audio/ambience/world_02" }, Playing("AmbienceManager"));
            // Dragging the hero cell marked #4 onto the battlefield places a hero before Play
            // starts the fight.
            game.Run("drag DropPhaseDialog(Clone)/UICanvas/PlacementController/DropHeroScroller/HeroesScroll/Content/HeroCell(Clone)#4 DropPhaseDialog(Clone)/UICanvas/Battlefield");
            game.Run("click DropPhaseDialog(Clone)/UICanvas/PlayButton");
            game.Run("wait 1.5");
            Assert.Equal(new[] { "audio/music/battle" }, Playing("MusicManager"));
            Assert.Empty(Playing("AmbienceManager"));

            // Waits for the defeat label, with 20 as the limit passed to WaitFor; afterwards the
            // music is back to meta and the log shows the world's ambience stopping.
            PvETests.WaitFor(game, "BattleResultDialog(Clone)/UICanvas/LoserHeroDisplay(Clone)/DefeatLabel", 20);
            game.Run("wait 1");
            Assert.Equal(new[] { "audio/music/meta" }, Playing("MusicManager"));
            Assert.Empty(Playing("AmbienceManager"));
            Assert.Contains(game.Log, line => line.EndsWith("AmbientTrack stops audio/ambience/world_02"));
            // The fight's sounds, at the heroes' attacks, skills and deaths.
            foreach (string sound in new[] { "attack", "skill", "death" })
            {
                Assert.Contains(game.Log, line => line.Contains(" plays audio/battle/" + sound));
            }
        }
    }

    [Fact]
    public void TheTrackersLogTheLaunchAndLoginWithoutSending()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            // Each tracker's launch and login calls appear in the log only, marked as not sent.
            Assert.Contains(game.Log, line => line.Contains("GRAC Endpoint: https://tracking.example/grac"));
            Assert.Contains(game.Log, line => line.Contains("Nanigans (not sent): login 1001"));
            Assert.Contains(game.Log, line => line.Contains("TUNE (not sent): session"));
        }
    }

    /// <summary>
    /// Starts as a player and opens the point events from the home screen.
    /// </summary>
    private static StartedGame OpenEvents(string device, bool keepServerState)
    {
        // The caller owns the returned game and disposes it with using; the events open after a
        // click on the side bar and two seconds of frames.
        StartedGame game = new StartedGame(device, keepServerState);
        game.Run("click " + Home + "SideButtonBar/PointEventButton");
        game.Run("wait 2");
        return game;
    }

    private static Dictionary<string, object> Event(object answer, int index)
    {
        // Casts the answer to its map, then its events list, then the entry at index; an answer of
        // another shape throws an invalid cast.
        return (Dictionary<string, object>)((List<object>)((Dictionary<string, object>)answer)["events"])[index];
    }

    private static string[] Playing(string manager)
    {
        // Names of the clips playing under the named object; an empty array means it is silent.
        return GameObject.Find(manager).GetComponentsInChildren<AudioSource>().Where(source => source.isPlaying).Select(source => source.clip.name).ToArray();
    }
}
