/*
 * Drives a started game through text commands and checks the Home screen, then checks the services
 * behind it on their own. StartedGame resets the registries, clears or keeps the saved server
 * state and settings, writes the device id, records every Unity log message and starts the host.
 * Tests then send commands such as "screen", "click <path>" and "wait <seconds>" through Run and
 * match the lines it returns. The unit tests at the end call FreshGame.Reset themselves and bind
 * only the configuration provider the service under test needs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Com.Elroria.Riftworlds.Protobuf.Data.Quests;
using ElroRia.RiftWorlds.Assets.Scripts.Balancing;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Settings.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using RiftWorldsServer;
using UnityEngine;
using Xunit;

/// <summary>
/// The game started for one of the server's players, on this machine's device id file.
/// </summary>
internal sealed class StartedGame : IDisposable
{
    /// <summary>
    /// Device id of the seeded player most tests start as; the Home screen test expects this player
    /// at level 12 with 340 of 1200 XP and 24500 soft currency.
    /// </summary>
    public const string SeasonedPlayerDevice = "seed-device-1";

    public readonly GameHost Host;
    /// <summary>
    /// Every Unity log message since the constructor subscribed, as "&lt;type&gt; &lt;message&gt;"
    /// with the stack trace appended only for exceptions, so a test can assert that no line starts
    /// with "Exception".
    /// </summary>
    public readonly List<string> Log = new List<string>();
    /// <summary>
    /// Kept in a field so Dispose removes the same delegate instance it added; a new lambda with
    /// the same body would not be removed.
    /// </summary>
    private readonly Application.LogCallback record;

    /// <summary>
    /// Starts as the device's player (a new device makes a new player) and waits for the first screen.
    /// The server starts over from its data file, and the device from no saved settings,
    /// unless both keep the state an earlier start saved.
    /// </summary>
    public StartedGame(string deviceId, bool keepServerState = false)
    {
        // Runs first so no service, model or signal listener from an earlier test is left in the
        // registries.
        FreshGame.Reset();
        string settingsFile = Path.Combine(Application.persistentDataPath, SettingsService.SettingsFileName);
        // Deleting only when not kept is what lets keepServerState: true reload the file an
        // earlier StartedGame or PvETests.NewServerState left behind.
        if (!keepServerState && File.Exists(GameServer.DefaultStateFile))
        {
            File.Delete(GameServer.DefaultStateFile);
        }
        if (!keepServerState && File.Exists(settingsFile))
        {
            File.Delete(settingsFile);
        }
        // The persistent data directory may not exist yet on a first run, and WriteAllText would
        // fail without it.
        Directory.CreateDirectory(Application.persistentDataPath);
        // Written before GameHost.Start so the client started there finds this device id.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, RiftWorldsClientService.DeviceIdFileName), deviceId);
        record = (condition, stackTrace, type) => Log.Add(type + " " + condition + (type == LogType.Exception ? " " + stackTrace : ""));
        // Subscribed before the host starts so messages logged during startup are recorded as
        // well.
        Application.logMessageReceived += record;
        Host = GameHost.Start();
        // Gives the first screen five seconds of game time to appear before the test's first
        // command.
        Run("wait 5");
    }

    /// <summary>
    /// Runs one host command and returns its output split into lines, with carriage returns and
    /// empty lines removed, so tests can compare whole lines with Assert.Contains.
    /// </summary>
    public string[] Run(string command)
    {
        StringWriter output = new StringWriter();
        Host.Execute(command, output);
        return output.ToString().Split('\n').Select(line => line.TrimEnd('\r')).Where(line => line.Length > 0).ToArray();
    }

    public void Dispose()
    {
        // Stops the host first, then detaches the log handler and resets the registries again so
        // the next test starts empty.
        Host.Dispose();
        Application.logMessageReceived -= record;
        FreshGame.Reset();
    }
}

public class HomeScreenTests
{
    /// <summary>
    /// Prefix of every Home screen path; a screen line is an object's path followed by its text in
    /// quotes or by tags such as [button].
    /// </summary>
    private const string Canvas = "HomeScreenDialog(Clone)/UICanvas/";

    [Fact]
    public void TheHomeScreenShowsThePlayersDataAndItsButtonsOpenTheirScreens()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            string[] screen = game.Run("screen");
            Assert.Contains(Canvas + "HeroInfoBox/HeroLevelText \"12\"", screen);
            Assert.Contains(Canvas + "HeroInfoBox/ProgressBar/BgBar/Label \"340 / 1200\"", screen);
            Assert.Contains(Canvas + "CurrencyBars(Clone)/CurrencyBarPvPLong/SoftCurrency/CurrencyAmountText \"24500\"", screen);
            Assert.Contains(Canvas + "CurrencyBars(Clone)/CurrencyBarPvPLong/PvP_ENERGY/CurrencyAmountText \"8\"", screen);
            Assert.Contains(Canvas + "QuestButton/NotificationTag/Text \"2\"", screen);
            Assert.Contains(Canvas + "HeroesButton/NotificationTag/Text \"2\"", screen);
            Assert.Contains(Canvas + "GachaButton/NotificationTag/Text \"1\"", screen);
            Assert.Contains(Canvas + "RewardInboxButton/NotificationTag/Text \"7\"", screen);
            // Only the presence of the shop's tag is checked, not its text.
            Assert.Contains(screen, line => line.StartsWith(Canvas + "ShopButton/NotificationTag "));
            Assert.Contains(Canvas + "GuideQuestControl/Mask/DetailsArea/DescriptionLabel \"Put 3 heroes in your team\"", screen);
            Assert.Contains(screen, line => line.StartsWith(Canvas + "SideButtonBar/NewsButton "));
            Assert.Contains(screen, line => line.StartsWith(Canvas + "SideButtonBar/PointEventButton "));
            // Neither prime button may appear anywhere on this player's screen.
            Assert.DoesNotContain(screen, line => line.Contains("PrimeDayButton") || line.Contains("PrimeTimeButton"));
            Assert.Equal(4, GameObject.Find("HeroController").GetComponentsInChildren<CharacterConfigurator>().Length);

            // Dialogs and popups go into one list in the order they open, with popups prefixed by
            // "popup ", so both can be checked against one expected sequence.
            List<KeyValuePair<string, TransitionContext>> opened = new List<KeyValuePair<string, TransitionContext>>();
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().AddListener((name, context) => opened.Add(new KeyValuePair<string, TransitionContext>(name.ToString(), context)));
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().AddListener((name, context) => opened.Add(new KeyValuePair<string, TransitionContext>("popup " + name, context)));
            // The order here fixes the expected sequence after the loop and the indexes 7 and 9
            // read from it.
            foreach (string button in new[] { "PvPButton", "QuestButton", "ShopButton", "RewardInboxButton", "GachaButton", "AdventureButton", "SideButtonBar/PointEventButton", "CurrencyBars(Clone)/CurrencyBarPvPLong/HardCurrency", "CurrencyBars(Clone)/CurrencyBarPvPLong/SettingsButton", "HeroesButton" })
            {
                game.Run("click " + Canvas + button);
                // Back to the home screen from a dialog that opened (the shop, the gacha, the map), which asks
                // for the events again.
                SignalRegistry.Get<CloseDialogSignal>().Dispatch();
                game.Run("wait 0.2");
            }

            // Ten clicks give ten entries: both the shop button and the hard currency bar open
            // GEMSHOP, and the settings button opens the Settings popup instead of a dialog.
            Assert.Equal(new[] { DialogNames.PVP_LOBBY, DialogNames.QUESTS, DialogNames.GEMSHOP, DialogNames.REWARD_INBOX, DialogNames.Gacha, DialogNames.ADVENTURE, DialogNames.POINT_EVENT, DialogNames.GEMSHOP }.Select(name => name.ToString()).Concat(new[] { "popup Settings", DialogNames.TeamSetup.ToString() }), opened.Select(open => open.Key));
            // Index 9 comes from HeroesButton, whose TeamSetup opens for the campaign team.
            Assert.Equal(TeamSetupTypes.TEAM_CAMPAIGN, ((TeamSetupContext)opened[9].Value).TeamSetupType);
            // Index 7 comes from the hard currency bar, whose shop opens with that currency as its
            // context.
            Assert.Equal(ResourceTypes.HardCurrency, ((CurrencyTypeContext)opened[7].Value).Type);
            // An exception logged during the clicks fails the test even when every dialog opened.
            Assert.DoesNotContain(game.Log, line => line.StartsWith("Exception"));
        }
    }

    [Fact]
    public void PvPBelowItsGateLevelShowsTheGateInsteadOfOpening()
    {
        // A seeded player below the PvP gate, as the gate text asserted below shows.
        using (StartedGame game = new StartedGame("seed-device-5"))
        {
            List<DialogNames> opened = new List<DialogNames>();
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().AddListener((name, context) => opened.Add(name));

            game.Run("click " + Canvas + "PvPButton");

            // No dialog opens at all; the click only shows the gate's text.
            Assert.Empty(opened);
            Assert.Contains(game.Run("screen"), line => line.EndsWith("/Background/Text \"Unlocks at level 5\""));
        }
    }

    [Fact]
    public void ContentOpensAtItsGatesLevelAndUngatedContentIsOpen()
    {
        // Runs without a StartedGame, on reset registries with only the content gate provider
        // bound.
        FreshGame.Reset();
        ExternalDependenciesRegistry.Bind<IContentGateConfigurationProvider>(new UnityContentGateConfigurationProvider());
        PlayerVO player = new PlayerVO { Level = 4 };
        ServiceRegistry.Get<PlayerService>().SetCurrentPlayer(player);
        ContentGateService gates = ServiceRegistry.Get<ContentGateService>();

        // At level 4 this is locked; the next check raises the same PlayerVO to 5, which works
        // because the service reads the current player's level on each call.
        Assert.False(gates.IsContentUnlocked(ContentGateTypes.PlayerVersusPlayer));
        player.Level = 5;
        Assert.True(gates.IsContentUnlocked(ContentGateTypes.PVP));
        Assert.True(gates.IsContentUnlocked(ContentGateTypes.HeroDetails));
        // Ungated content is open at any level and reports 0 as its unlock level.
        Assert.Equal(0, gates.GetContentUnlockLevel(ContentGateTypes.HeroDetails));
    }

    [Fact]
    public void TheXpBarCountsTowardsTheNextLevelAndStopsAtTheLast()
    {
        FreshGame.Reset();
        ExternalDependenciesRegistry.Bind<IPlayerProgressionConfigurationProvider>(new UnityPlayerProgressionConfigurationProvider());
        PlayerProgressionConfigurationService progression = ServiceRegistry.Get<PlayerProgressionConfigurationService>();

        // Level 2 with 50 XP is expected to fill a quarter of the bar.
        Assert.Equal(0.25f, progression.GetPlayerProgressPercentage(new PlayerVO { Level = 2, Xp = 50 }));
        Assert.False(progression.MaxPlayerLevelReached(29));
        Assert.True(progression.MaxPlayerLevelReached(30));
        // At level 30, the last level, the next level needs no XP and the bar counts as full
        // whatever Xp holds.
        Assert.Equal(0, progression.GetRequiredXpForNextLevel(30));
        Assert.Equal(1f, progression.GetPlayerProgressPercentage(new PlayerVO { Level = 30, Xp = 5 }));
    }

    [Fact]
    public void QuestListsAreReplacedByListAndTheBadgeLeavesOutGuideQuests()
    {
        FreshGame.Reset();
        QuestModel quests = ModelRegistry.Get<QuestModel>();
        // SetQuests takes the quest types it replaces together with the new quests of those types.
        quests.SetQuests(new[] { QuestTypes.QUEST_TYPE_DAILY, QuestTypes.QUEST_TYPE_GUIDE }, new[]
        {
            new QuestVO { Id = 1, Type = QuestTypes.QUEST_TYPE_GUIDE, State = QuestStates.Completed },
            new QuestVO { Id = 101, Type = QuestTypes.QUEST_TYPE_DAILY, State = QuestStates.Completed },
            new QuestVO { Id = 102, Type = QuestTypes.QUEST_TYPE_DAILY, State = QuestStates.InProgress }
        });
        // Only quest 101 counts: the completed guide quest 1 is left out and 102 is still in
        // progress.
        Assert.Equal(1, quests.GetNumberOfCompletedQuestsExcludingGuide());

        // Replaces only the daily quests, so 101 and 102 go and 103 comes, while guide quest 1
        // stays, as the last assert shows.
        quests.SetQuests(new[] { QuestTypes.QUEST_TYPE_DAILY }, new[] { new QuestVO { Id = 103, Type = QuestTypes.QUEST_TYPE_DAILY, State = QuestStates.Claimed } });

        // Quest 103 is claimed rather than completed, so the badge count falls to 0.
        Assert.Equal(0, quests.GetNumberOfCompletedQuestsExcludingGuide());
        Assert.Equal(new[] { 103 }, quests.GetQuestsOfType(QuestTypes.QUEST_TYPE_DAILY).Select(quest => quest.Key));
        Assert.Equal(1, quests.GetQuestsOfTypeWithStates(QuestTypes.QUEST_TYPE_GUIDE, QuestStates.QUEST_STATE_COMPLETE)[0].Id);
    }

    [Fact]
    public void ATeamListsItsLeaderFirstThenByLevelStarsAndId()
    {
        FreshGame.Reset();
        ServiceRegistry.Get<HeroService>().SetHeroes(new[]
        {
            new HeroVO { Id = 1, Level = 3, StarValue = 1 },
            new HeroVO { Id = 2, Level = 5, StarValue = 1 },
            new HeroVO { Id = 3, Level = 5, StarValue = 2 },
            new HeroVO { Id = 4, Level = 1, StarValue = 1 },
            new HeroVO { Id = 5, Level = 3, StarValue = 1 }
        });
        // Team 7 is empty, and team 8 lists hero 99, which SetHeroes never received.
        ServiceRegistry.Get<TeamService>().SetTeams(new[]
        {
            new TeamVO { Id = 7, HeroIds = new InternalList<long>() },
            new TeamVO { Id = 8, HeroIds = new InternalList<long> { 5, 4, 1, 2, 3, 99 }, LeaderId = 4 }
        });

        // The empty team 7 is skipped, so the first team with heroes is 8.
        Assert.Equal(8, ServiceRegistry.Get<TeamService>().GetNonEmptyTeamId());
        // Leader 4 comes first whatever its level; then hero 3 (level 5, 2 stars) before hero 2
        // (level 5, 1 star); then heroes 1 and 5 (both level 3, 1 star) by ascending id; hero 99
        // has no HeroVO and is left out.
        Assert.Equal(new long[] { 4, 3, 2, 1, 5 }, ServiceRegistry.Get<HeroSortService>().GetCurrentPlayerTeamHeroesSorted(8, SortModes.LevelAndRank).Select(hero => hero.Id));
    }
}
