/*
 * Checks the reward inbox, chests and reward popups, both through the running client and directly
 * against the server's request handlers. UI tests start a StartedGame for a seeded device and
 * drive it with text commands: click a path, wait a number of seconds, or read the screen as lines
 * of a path followed by quoted text or bracketed image and button tags. They assert on those lines
 * and on the client's resource amounts. A second StartedGame given true restarts on the kept
 * server state to check that changes persist. Server tests load the seasoned player's record from
 * seed data and pass JsonElement request bodies together with explicit Unix-second times, so time
 * rules can be checked without waiting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using ElroRia.RiftWorlds.Assets.Scripts.Balancing;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Helpers.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using RiftWorldsServer;
using Xunit;

public class RewardsTests
{
    /// <summary>
    /// Path prefixes of the inbox dialog, its chest list, the plain reward popup's list and the
    /// animated reward popup. Later paths add '#2', '#3' to tell apart cells that share a name.
    /// </summary>
    private const string Inbox = "RewardInboxDialog(Clone)/UICanvas/TabControl/";
    private const string Chests = Inbox + "TabPanel1/ChestPanel/ChestListPanel/";
    private const string RewardList = "RewardPopup(Clone)/UICanvas/Background/RewardsList/ScrollRect/Content/";
    private const string Animation = "RewardAnimationPopup(Clone)/UICanvas/Background/";

    [Fact]
    public void TheInboxListsThePlayersRewardsAndCollectedOnesJoinThePlayerAndLeaveTheListForGood()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            game.Run("click HomeScreenDialog(Clone)/UICanvas/RewardInboxButton");
            game.Run("wait 1");
            string[] screen = game.Run("screen");
            // The notification tag on each tab shows how many entries that tab holds.
            Assert.Contains(Inbox + "Tabs/HCTab/NotificationTag/Text \"2\"", screen);
            Assert.Contains(Inbox + "Tabs/HeroTab/NotificationTag/Text \"1\"", screen);

            // Collect takes the tab name and that tab's panel number (here HCTab with panel 3). It
            // returns the screen after the first entry of that tab is collected.
            Assert.Contains(RewardList + "RewardCell(Clone)/Label \"50\"", Collect(game, "HCTab", 3));
            // Collecting the 50-gem entry lifts the player's 820 gems to 870.
            Assert.Equal(870, Amount(ResourceTypes.HardCurrency));
            Assert.Contains(RewardList + "RewardCell(Clone)/Label \"Guardian Square +0\"", Collect(game, "RuneTab", 6));
            Assert.Contains(RewardList + "RewardCell(Clone)/Label \"Eira\"", Collect(game, "HeroTab", 7));
            // The hero tab's panel is empty after its only entry is collected.
            Assert.Contains(Inbox + "TabPanel7/RewardInboxList(Clone)/NoDataAvailableLabel \"Nothing to collect\"", game.Run("screen"));

            game.Run("click RewardInboxDialog(Clone)/UICanvas/BackButton(Clone)");
            game.Run("click HomeScreenDialog(Clone)/UICanvas/HeroesButton");
            screen = game.Run("screen");
            Assert.Contains("TeamSetupDialog(Clone)/UICanvas/HeroCollection/HeroCollectionTitleText \"Collection (<color=#00DEFF>10</color>)\"", screen);
            // The collected rune is new, beside the player's two.
            Assert.Contains("TeamSetupDialog(Clone)/UICanvas/BottomBar/RunesButton/NotificationTag/Text \"3\"", screen);
            game.Run("click TeamSetupDialog(Clone)/UICanvas/BottomBar/RunesButton");
            game.Run("wait 1");
            Assert.Contains("HeroDetailsDialog(Clone)/UICanvas/PanelContainer/TabPanels/PlayerRuneInventoryPanel/RuneContentContainer/RuneSetListPanel/ScrollRect/Content/RuneSetCell(Clone)#2/CountText \"4\"", game.Run("screen"));
        }

        // This session restarts on the server state kept from the first one. The collected entries
        // stay gone, the badge shows 4 entries left, and the gems and hero count stay where the
        // collection left them.
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice, true))
        {
            Assert.Contains("HomeScreenDialog(Clone)/UICanvas/RewardInboxButton/NotificationTag/Text \"4\"", game.Run("screen"));
            Assert.Equal(870, Amount(ResourceTypes.HardCurrency));
            Assert.Equal(10, ServiceRegistry.Get<HeroService>().GetCurrentPlayerHeroCollectionCount());
        }
    }

    [Fact]
    public void ALevelOnePlayersInboxOpensOnItsTicketsWithTheChestTabLockedUntilTheChestsLevel()
    {
        // The device seeded as "seed-device-5" belongs to a level-one player.
        using (StartedGame game = new StartedGame("seed-device-5"))
        {
            game.Run("click HomeScreenDialog(Clone)/UICanvas/RewardInboxButton");
            game.Run("wait 1");
            string[] screen = game.Run("screen");
            Assert.Contains(Inbox + "Tabs/ChestTab [image Sprites/MetaLoop/RewardInbox/Tab] [button disabled]", screen);
            Assert.Contains(Inbox + "Tabs/TicketTab/Selected [image Sprites/MetaLoop/RewardInbox/TabSelected]", screen);
            // No line under TabPanel1 means the chest panel is never shown for this player.
            Assert.DoesNotContain(screen, line => line.StartsWith(Inbox + "TabPanel1/"));
        }
    }

    [Fact]
    public void AChestUnlocksWithinAMinuteAndOpensWithItsRewardsWhileOpeningOneEarlyWithoutGemsIsRefused()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            game.Run("click HomeScreenDialog(Clone)/UICanvas/RewardInboxButton");
            game.Run("wait 1");
            // The first chest starts unlocking. The third chest's unlock click comes while another
            // chest is unlocking, so it is queued rather than started.
            game.Run("click " + Chests + "ChestCell(Clone)/ChestSlot/UnlockButton");
            game.Run("click " + Chests + "ChestCell(Clone)#3/ChestSlot/UnlockButton");
            game.Run("wait 1");
            string[] screen = game.Run("screen");
            string timeLeft = screen.Single(line => line.StartsWith(Chests + "ChestCell(Clone)/ChestSlot/UnlockTimeLabel")).Split('"')[1];
            // The label reads like "14s". The range allows for the time the clicks and the wait
            // took out of the chest's 15 seconds.
            Assert.InRange(int.Parse(timeLeft.TrimEnd('s')), 13, 15);
            Assert.Contains(Chests + "ChestCell(Clone)/ChestSlot/UnlockButton/Text \"Open now: 20\"", screen);
            // The second chest offers to unlock next while the first one unlocks.
            Assert.Contains(Chests + "ChestCell(Clone)#2/ChestSlot/UnlockButton/Text \"Unlock next\"", screen);

            // The queued epic chest costs 960 gems opened now; the player has 820.
            game.Run("click " + Chests + "ChestCell(Clone)#3/ChestSlot/UnlockButton");
            game.Run("wait 2");
            screen = game.Run("screen");
            Assert.Contains("MessageBoxPopup(Clone)/UICanvas/Background/TitleText \"Not enough currency\"", screen);
            Assert.DoesNotContain(screen, line => line.StartsWith("ChestOpeningAnimationPopup"));
            // The refused purchase leaves the epic chest in its slot.
            Assert.Contains(Chests + "ChestCell(Clone)#3/ChestSlot/ChestImage [image Sprites/Chests/Epic]", screen);
            game.Run("click MessageBoxPopup(Clone)/UICanvas/Background/NoButton");

            // Fourteen more seconds outlast the time left, so the first chest is ready to open for
            // free.
            game.Run("wait 14");
            Assert.Contains(Chests + "ChestCell(Clone)/ChestSlot/UnlockButton/Text \"Open\"", game.Run("screen"));
            int gold = Amount(ResourceTypes.SoftCurrency);
            game.Run("click " + Chests + "ChestCell(Clone)/ChestSlot/UnlockButton");
            game.Run("wait 3");
            screen = game.Run("screen");
            string goldLine = screen.Single(line => line.StartsWith(Animation + "RewardAnimationPanel/RewardCellWithoutButton(Clone)/Label"));
            // The gold shown in the animation cell must equal the rise from the amount read before
            // the click.
            Assert.Equal(gold + int.Parse(goldLine.Split('"')[1]), Amount(ResourceTypes.SoftCurrency));
            Assert.Contains(Animation + "RewardAnimationPanel/RewardCell(Clone)/Button/Text \"Sell\"", screen);
            Assert.Contains(Chests + "ChestCell(Clone)/EmptySlot [image Sprites/Chests/EmptySlot]", screen);
            // Opening an unlocked chest and the refused purchase both leave the 820 gems
            // untouched.
            Assert.Equal(820, Amount(ResourceTypes.HardCurrency));
        }
    }

    [Fact]
    public void TheRewardPopupShowsEachRewardTypeAndItsItemsSellARuneOrGoToTheChests()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            // Eight reward parts, one of each kind the popup shows. They are read through the
            // client's ReadReward, so the popup gets the same structures a parsed answer gives.
            JsonElement parts = JsonDocument.Parse(@"[{""type"": ""SoftCurrency"", ""itemId"": 0, ""amount"": 300}, {""type"": ""HARD_CURRENCY"", ""itemId"": 0, ""amount"": 20},
                {""type"": ""ENERGY"", ""itemId"": 0, ""amount"": 5}, {""type"": ""PVP_ENERGY"", ""itemId"": 0, ""amount"": 2}, {""type"": ""PremiumTickets"", ""itemId"": 2, ""amount"": 1},
                {""type"": ""HERO"", ""itemId"": 3, ""amount"": 1, ""stars"": 3}, {""type"": ""Chest"", ""itemId"": 2, ""amount"": 1},
                {""type"": ""Rune"", ""itemId"": 1, ""amount"": 1, ""rune"": {""runeId"": 1, ""type"": 1, ""setId"": 1, ""stars"": 1, ""primaryEffect"": {""effectType"": ""ATTACK_DAMAGE"", ""effectValue"": 8}}}]").RootElement;
            RewardContext context = new RewardContext(RewardPopupTypes.Success, RiftWorldsClientService.ReadReward(parts), true, null);
            // A Success context sent to PopupNames.Reward opens the animated reward popup that the
            // Animation prefix addresses.
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.Reward, context);
            game.Run("wait 1");

            string[] screen = game.Run("screen");
            string cells = Animation + "RewardAnimationPanel/";
            Assert.Contains(cells + "RewardCellWithoutButton(Clone)/Label \"300\"", screen);
            // Cells without a button follow the order of the parts: energy is the third, tickets
            // the fifth and the hero the sixth. The chest and the rune get button cells, numbered
            // first and second.
            Assert.Contains(cells + "RewardCellWithoutButton(Clone)#3/Label \"5 energy\"", screen);
            Assert.Contains(cells + "RewardCellWithoutButton(Clone)#5/Label \"1 Rare ticket\"", screen);
            Assert.Contains(cells + "RewardCellWithoutButton(Clone)#6/RewardHeroCell(Clone)/Stars3 [image Sprites/MetaLoop/Heroes/Stars3]", screen);
            Assert.Contains(cells + "RewardCell(Clone)/Label \"Rare chest\"", screen);
            Assert.Contains(cells + "RewardCell(Clone)#2/Button/Text \"Sell\"", screen);

            // Selling the rune and confirming removes its cell from the popup.
            game.Run("click " + cells + "RewardCell(Clone)#2/Button");
            game.Run("wait 1");
            game.Run("click RuneEquipmentConfirmationPopup(Clone)/UICanvas/PopupContainer/YesButton");
            game.Run("wait 1");
            Assert.DoesNotContain(game.Run("screen"), line => line.StartsWith(cells + "RewardCell(Clone)#2"));

            // The chest cell's button closes the popup and opens the inbox on its chest tab.
            game.Run("click " + cells + "RewardCell(Clone)/Button");
            game.Run("wait 3");
            screen = game.Run("screen");
            Assert.Contains(Inbox + "Tabs/ChestTab/Selected [image Sprites/MetaLoop/RewardInbox/TabSelected]", screen);
            Assert.DoesNotContain(screen, line => line.StartsWith("RewardAnimationPopup"));

            // The plain reward popup (the inbox's, the quests', the store's) loses each rune sold and closes with the last.
            parts = JsonDocument.Parse(@"[{""type"": ""Rune"", ""itemId"": 2, ""amount"": 1, ""rune"": {""runeId"": 2, ""type"": 2, ""setId"": 1, ""stars"": 2, ""primaryEffect"": {""effectType"": ""HIT_POINTS"", ""effectValue"": 80}}},
                {""type"": ""Rune"", ""itemId"": 3, ""amount"": 1, ""rune"": {""runeId"": 3, ""type"": 3, ""setId"": 2, ""stars"": 3, ""primaryEffect"": {""effectType"": ""DEFENSE"", ""effectValue"": 12}}}]").RootElement;
            context = new RewardContext(RewardPopupTypes.InboxReward, RiftWorldsClientService.ReadReward(parts), true, null);
            // An InboxReward context sent to PopupNames.RewardPopup opens the plain popup that the
            // RewardList prefix addresses.
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.RewardPopup, context);
            game.Run("wait 1");
            int gold = Amount(ResourceTypes.SoftCurrency);
            // Each pass sells the first rune left, so the count of Sell buttons goes from 1 to 0.
            // After the last sale, the popup itself closes.
            for (int left = 1; left >= 0; left--)
            {
                game.Run("click " + RewardList + "RewardCell(Clone)/Button");
                game.Run("wait 1");
                game.Run("click RuneEquipmentConfirmationPopup(Clone)/UICanvas/PopupContainer/YesButton");
                game.Run("wait 1");
                Assert.Equal(left, game.Run("screen").Count(line => line.StartsWith(RewardList) && line.EndsWith("/Button/Text \"Sell\"")));
            }
            Assert.DoesNotContain(game.Run("screen"), line => line.StartsWith("RewardPopup"));
            Assert.True(Amount(ResourceTypes.SoftCurrency) > gold);
            // The game log must hold no line starting with "Exception" after the sales.
            Assert.DoesNotContain(game.Log, line => line.StartsWith("Exception"));
        }
    }

    [Fact]
    public void CollectingAllOfATypeGivesEveryEntryOfThatTypeAndNothingElse()
    {
        PlayerRecord aria = SeasonedPlayer();
        // A fixed seed keeps any random rolls the handler makes the same on every run.
        InboxRequests inbox = new InboxRequests(GameBalancing.Load(GameBalancing.DefaultResourcesDirectory), new Random(1));
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        Dictionary<string, object> answer = (Dictionary<string, object>)inbox.CollectAll(aria, Data(new { type = "HARD_CURRENCY" }), now);

        // The player's two hard-currency entries, 50 and 25, both arrive: 820 + 50 + 25 = 895.
        Assert.Equal(new[] { 50, 25 }, ((List<RewardPartRecord>)answer["reward"]).Select(part => part.Amount));
        Assert.Equal(895, aria.Currencies["HardCurrency"]);
        // Only the other entries, ids 2 to 6, remain, so entry 1 was one of the collected ones.
        Assert.Equal(new[] { 2, 3, 4, 5, 6 }, aria.Inbox.Select(entry => entry.Id));
        // A second CollectAll of the same type is refused once none remains.
        Assert.Equal("no inbox entry of type HARD_CURRENCY", Assert.Throws<RequestRefusedException>(() => inbox.CollectAll(aria, Data(new { type = "HARD_CURRENCY" }), now)).Message);
        Assert.Equal("no inbox entry 1", Assert.Throws<RequestRefusedException>(() => inbox.Collect(aria, Data(new { id = 1 }), now)).Message);
        aria.Inbox[0].ExpirationTimestamp = now;
        // An entry whose expiration equals the current time is left out, so five entries list as
        // four.
        Assert.Equal(4, InboxRequests.Inbox(aria, now).Count);
    }

    [Fact]
    public void AChestUnlocksAfterItsTimeOneAtATimeAndOpeningEarlyCostsThePriceOfTheTimeLeft()
    {
        GameBalancing balancing = GameBalancing.Load(GameBalancing.DefaultResourcesDirectory);
        ChestRequests chests = new ChestRequests(balancing, new Random(2));
        PlayerRecord aria = SeasonedPlayer();
        const long start = 1000000;

        chests.Unlock(aria, Data(new { chestId = 1 }), start);
        chests.Unlock(aria, Data(new { chestId = 2 }), start);
        // The common chest unlocks at once. The rare one waits its turn in the queue, and the
        // third stays locked.
        Assert.Equal(new[] { "UNLOCKING", "InQueue", "LOCKED" }, aria.Chests.Slots.Take(3).Select(chest => chest.State));
        // A queued chest is not locked, so unlocking it again is refused.
        Assert.Equal("chest 2 is not locked", Assert.Throws<RequestRefusedException>(() => chests.Unlock(aria, Data(new { chestId = 2 }), start)).Message);

        // The common chest ends after its 15 seconds; the queued rare chest's hour starts then.
        ChestsRecord later = chests.Chests(aria, start + 15);
        Assert.Equal("Available", later.Slots[0].State);
        // 1000000 + 15 + 3600: the queued hour is counted from when the common chest finished.
        Assert.Equal(start + 15 + 3600, later.Slots[1].UnlockEndTime);

        // A quarter of the rare chest's hour left costs 40 % of its 240 gems.
        Dictionary<string, object> opened = (Dictionary<string, object>)chests.Collect(aria, Data(new { chestId = 2 }), start + 15 + 2700);
        // The chest's own reward may include gems, so they are added back before comparing with
        // 820 − 96.
        int gemsGiven = ((List<RewardPartRecord>)opened["reward"]).Where(part => part.Type == "HARD_CURRENCY").Sum(part => part.Amount);
        Assert.Equal(820 - 96 + gemsGiven, aria.Currencies["HardCurrency"]);
        // The opened chest's slot becomes null, free for a new chest.
        Assert.Null(aria.Chests.Slots[1]);

        aria.Currencies["HardCurrency"] = 959;
        // The untouched epic chest's price for opening now is 960. Short by one gem, the request
        // is refused and the chest stays locked.
        Assert.Equal("not enough hard currency: 960 needed, 959 owned", Assert.Throws<RequestRefusedException>(() => chests.Collect(aria, Data(new { chestId = 3 }), start)).Message);
        Assert.Equal("LOCKED", aria.Chests.Slots[2].State);

        // The client shows the price the server charges.
        FreshGame.Reset();
        ExternalDependenciesRegistry.Bind<IChestConfigurationProvider>(new UnityChestConfigurationProvider());
        ChestConfigurationService configuration = ServiceRegistry.Get<ChestConfigurationService>();
        for (int left = 0; left <= 3600; left += 150)
        {
            Assert.Equal(balancing.GetChestOpenPrice(balancing.GetChest(2), left), configuration.GetHardCurrencyUnlockPrice(configuration.GetChestConfiguration(2), left));
        }
    }

    [Fact]
    public void OpenedChestsGiveRewardsRolledWithinTheirConfigurationAndWonChestsNeedAnEmptySlot()
    {
        GameBalancing balancing = GameBalancing.Load(GameBalancing.DefaultResourcesDirectory);
        ChestRequests chests = new ChestRequests(balancing, new Random(3));
        PlayerRecord aria = SeasonedPlayer();
        List<GameBalancing.RewardPart> epic = balancing.GetReward(balancing.GetChest(3).RewardId);
        GameBalancing.RuneDrop drop = balancing.GetRuneDrop(3);
        long now = 1000000;

        // Twenty epic chests are each added, unlocked and collected 14400 seconds later. The
        // rolled rewards are checked on every one, so the fixed seed covers many rolls.
        for (int opened = 0; opened < 20; opened++)
        {
            ChestRecord chest = ChestRequests.AddChest(aria, balancing, 3);
            chests.Unlock(aria, Data(new { chestId = chest.Id }), now);
            now += 14400;
            List<RewardPartRecord> given = (List<RewardPartRecord>)((Dictionary<string, object>)chests.Collect(aria, Data(new { chestId = chest.Id }), now))["reward"];

            foreach (GameBalancing.RewardPart part in epic)
            {
                List<RewardPartRecord> ofPart = given.FindAll(g => g.Type == part.Type && g.ItemId == part.ItemId);
                // For each configured part, the amounts given for that type and item must add up
                // to a total between its minimum and maximum.
                Assert.InRange(ofPart.Sum(g => g.Amount), part.Min, part.Max);
            }
            Assert.All(given.Where(g => g.Type == "Rune").Select(g => g.Rune), rune =>
            {
                Assert.InRange(rune.Stars, drop.MinStars, drop.MaxStars);
                // Every rolled rune must have the drop's set and shape and a star count within its
                // range.
                Assert.Equal(new[] { drop.RuneSetId, drop.RuneTypeId }, new[] { rune.SetId, rune.Type });
            });
        }

        Assert.NotNull(ChestRequests.AddChest(aria, balancing, 1));
        // One more chest still fits, and the next AddChest returns null because no empty slot
        // remains.
        Assert.Null(ChestRequests.AddChest(aria, balancing, 1));
    }

    [Fact]
    public void FreeChestsComeOneAnIntervalUpToTheirCapacityAndTheCrownChestCoolsDownAfterOpening()
    {
        GameBalancing balancing = GameBalancing.Load(GameBalancing.DefaultResourcesDirectory);
        ChestRequests chests = new ChestRequests(balancing, new Random(4));
        PlayerRecord aria = SeasonedPlayer();
        const long start = 1000000;

        chests.CollectFree(aria, start);
        chests.CollectFree(aria, start + 100);
        // After two collections one free chest is left. The next one comes 14400 seconds after the
        // first collection, not after the second.
        Assert.Equal(1, aria.Chests.FreeChests.Amount);
        Assert.Equal(start + 14400, aria.Chests.FreeChests.NextFreeChestTime);
        Assert.Equal(2, chests.Chests(aria, start + 14400).FreeChests.Amount);
        // Ten intervals later the count stops at 3, the capacity, no matter how many intervals
        // pass.
        Assert.Equal(3, chests.Chests(aria, start + 10 * 14400).FreeChests.Amount);

        chests.CollectCrown(aria, start);
        // After opening, the crown chest is refused until a full 86400 seconds have passed; one
        // second short is still refused.
        Assert.Equal("the crown chest can't be opened", Assert.Throws<RequestRefusedException>(() => chests.CollectCrown(aria, start + 86399)).Message);
        aria.Chests.CrownChest.CrownPoints = 10;
        chests.CollectCrown(aria, start + 86400);
        // Opening the crown chest uses up its points and sets them back to 0.
        Assert.Equal(0, aria.Chests.CrownChest.CrownPoints);
    }

    private static string[] Collect(StartedGame game, string tab, int panel)
    {
        // This first closes the popup left by the previous collection; then it switches the tab
        // and collects the panel's first entry.
        game.Run("click RewardPopup(Clone)/UICanvas/Background/OkButton");
        game.Run("click " + Inbox + "Tabs/" + tab);
        game.Run("click " + Inbox + "TabPanel" + panel + "/RewardInboxList(Clone)/ScrollRect/Content/ScrollListRewardInboxCell(Clone)/CollectButton");
        game.Run("wait 1");
        return game.Run("screen");
    }

    private static PlayerRecord SeasonedPlayer()
    {
        // Each call loads the seed data again, so every test edits a fresh record of the seasoned
        // player.
        return SeedData.Load(GameServer.DefaultDataFile).Players.First(player => player.DeviceId == StartedGame.SeasonedPlayerDevice);
    }

    private static int Amount(ResourceTypes type)
    {
        // Reads the client's amount, which the screens above display, not the server record.
        return ServiceRegistry.Get<ResourceService>().GetResourceByType(type).Amount;
    }

    private static JsonElement Data(object data)
    {
        // Serializes an anonymous object to the JsonElement request body the handlers take, for
        // example { type = "HARD_CURRENCY" }.
        return JsonSerializer.SerializeToElement(data);
    }
}
