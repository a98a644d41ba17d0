/*
 * Drives the started game through its interface with text commands ("click" a path, "wait"
 * seconds, "screen" for lines of UI object paths and their text), then checks those screen lines
 * and the client services' state. Each test starts a StartedGame for a player device; passing
 * keepServerState lets a second start read the server state that an earlier session or the test
 * itself wrote to GameServer.DefaultStateFile. Send talks to the server straight over the client's
 * socket to check refusals the interface would not let through. Amount reads client-side balances,
 * so after a direct request the tests send "currencies" to load the server's balances into the
 * client first.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Entity;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Signals;
using RiftWorldsServer;
using Xunit;

/// <summary>
/// The shop, its in-game store, real-money packages and the gacha, from the start.
/// </summary>
public class ShopTests
{
    /// <summary>
    /// Screen lines begin with a UI object's full path, so these prefixes are joined with the rest
    /// of a path to build the exact line an assertion expects.
    /// </summary>
    private const string Shop = "ShopDialog(Clone)/UICanvas/";
    private const string Store = Shop + "ShopItems/StorePanel/";
    private const string Gacha = "GachaDialog(Clone)/UICanvas/";
    /// <summary>
    /// The currency bar inside the shop dialog, whose amount texts show the balances as the player
    /// sees them.
    /// </summary>
    private const string Bar = Shop + "CurrencyBars(Clone)/CurrencyBarShopLong/";

    [Fact]
    public void AGoldPackageCostsGemsAndOneBeyondThePlayersGemsShowsTheNotEnoughMessage()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            // Opening on the gold tab must leave only the tab strip and the gold panel on screen
            // under ShopItems, which the next assertions check.
            OpenShop(game, "GoldTab");
            string[] screen = game.Run("screen");
            Assert.Contains(Shop + "ShopItems/GoldPanel/ScrollRect/Content/ShopItemCell(Clone)#2/Description \"Chest of gold\"", screen);
            // Any ShopItems line outside Tabs and GoldPanel would mean another panel stayed
            // visible after the tab switch.
            Assert.DoesNotContain(screen, line => line.StartsWith(Shop + "ShopItems/") && !line.StartsWith(Shop + "ShopItems/Tabs/") && !line.StartsWith(Shop + "ShopItems/GoldPanel/"));

            // The second gold cell is bought through its buy button and the confirmation popup's
            // OK button, the path Buy always takes.
            Buy(game, "GoldPanel/ScrollRect/Content/ShopItemCell(Clone)#2");
            screen = game.Run("screen");
            // Both bar amounts change, because the package gives gold and takes gems.
            Assert.Contains(Bar + "SoftCurrency/CurrencyAmountText \"35500\"", screen);
            Assert.Contains(Bar + "HardCurrency/CurrencyAmountText \"620\"", screen);
            Assert.Contains("ShopRedeemConfirmationPopup(Clone)/UICanvas/Background/ContentLabel \"You bought Chest of gold.\"", screen);

            // The success popup is closed before the next purchase starts.
            game.Run("click ShopRedeemConfirmationPopup(Clone)/UICanvas/Background/CancelButton");
            // Per the test's name, the third gold cell costs more gems than the 620 left.
            Buy(game, "GoldPanel/ScrollRect/Content/ShopItemCell(Clone)#3");
            screen = game.Run("screen");
            Assert.Contains("MessageBoxPopup(Clone)/UICanvas/Background/TitleText \"Not enough currency\"", screen);
            // The gem amount still reads 620, so the refused purchase took nothing.
            Assert.Contains(Bar + "HardCurrency/CurrencyAmountText \"620\"", screen);
            Assert.DoesNotContain(game.Log, line => line.StartsWith("Exception"));
        }
    }

    [Fact]
    public void TheServerGrantsAnOffersTicketsAndRefusesAPackageThePlayerCantPayFor()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            // Buys package 1 through the signal alone, with no shop dialog open; the wait lets the
            // server's answer reach the client.
            SignalRegistry<int>.Get<BuyShopPackageSignal>().Dispatch(1);
            game.Run("wait 1");
            // The first of the sorted tickets holds the 5 the offer granted.
            Assert.Equal(5, ServiceRegistry.Get<GachaService>().GetSortedListOfAvailablePlayerTickets()[0].Amount);
            Assert.Equal(26500, Amount(ResourceTypes.SoftCurrency));
            Assert.Equal(670, Amount(ResourceTypes.HardCurrency));

            // Package 13 needs 1000 gems against 670, and the server's refusal comes back word for
            // word as Send's result.
            Assert.Equal("not enough hard currency: 1000 needed, 670 owned", Send(game, "buyShopPackage", new { packageId = 13 }));
            // A null answer means the request succeeded, and Send has loaded the server's balances
            // into the client, so the next two checks read the server's numbers.
            Assert.Null(Send(game, "currencies", null));
            Assert.Equal(670, Amount(ResourceTypes.HardCurrency));
            Assert.Equal(26500, Amount(ResourceTypes.SoftCurrency));
        }
    }

    [Fact]
    public void TheStoreSellsUnlocksAndRefreshesAndKeepsItsItemsAfterARestart()
    {
        // Captured in the first session so the second session, restarted on the same saved state,
        // can be compared with them.
        string[] items;
        float secondsTillRefresh;
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            OpenShop(game);
            // No item's reward is the currency it costs.
            IInGameStoreItem first = ServiceRegistry.Get<InGameStoreService>().GetStoreItems()[0];
            // The expected balance subtracts both the hard and the soft amount of the item's cost
            // from the balance of the resource the item costs.
            int left = Amount(first.ItemCostResourceType) - first.ItemCost.Currency.HardCurrencyAmount - first.ItemCost.Currency.SoftCurrencyAmount;
            // A path without "#n" selects the first cell of that name, which is the item read
            // above.
            game.Run("click " + Store + "ScrollRect/Content/ScrollListInGameStoreItem(Clone)/Background/CurrencyButton");
            game.Run("click InGameStoreBuyConfirmationPopup(Clone)/UICanvas/Background/OkButton");
            game.Run("wait 1");
            Assert.Contains(Store + "ScrollRect/Content/ScrollListInGameStoreItem(Clone)/Background/SoldLabel \"Sold\"", game.Run("screen"));
            Assert.Equal(left, Amount(first.ItemCostResourceType));
            // Read after the purchase, so the unlock and refresh costs below are measured from
            // this balance.
            int hardCurrency = Amount(ResourceTypes.HardCurrency);

            // The first locked slot is unlocked by confirming the message box with Yes.
            game.Run("click " + Store + "ScrollRect/Content/ScrollListInGameStoreLockedItem(Clone)/Background/CurrencyButton");
            game.Run("click MessageBoxPopup(Clone)/UICanvas/Background/YesButton");
            game.Run("wait 1");
            // Exactly three slots are unlocked after this one unlock.
            Assert.Equal(3, ServiceRegistry.Get<InGameStoreService>().GetStoreItems().Count(item => item.Unlocked));
            // The unlock took 50 gems.
            Assert.Equal(hardCurrency - 50, Amount(ResourceTypes.HardCurrency));

            game.Run("click " + Store + "RefreshButton");
            game.Run("wait 1");
            // Measured from the same base, the refresh took 20 more gems, 70 in all.
            Assert.Equal(hardCurrency - 70, Amount(ResourceTypes.HardCurrency));
            // A refresh puts in items that are all unsold, including in the slot that was just
            // bought.
            Assert.DoesNotContain(ServiceRegistry.Get<InGameStoreService>().GetStoreItems(), item => item.Sold);
            items = StoreLines(game);
            secondsTillRefresh = ServiceRegistry.Get<InGameStoreService>().SecondsTillNextRefresh;
        }

        // keepServerState makes this start load the state the first session saved instead of fresh
        // seed data.
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice, keepServerState: true))
        {
            OpenShop(game);
            Assert.Equal(items, StoreLines(game));
            // The refresh timer keeps counting down across the restart: it may be up to 30 seconds
            // lower, never higher.
            Assert.InRange(ServiceRegistry.Get<InGameStoreService>().SecondsTillNextRefresh, secondsTillRefresh - 30, secondsTillRefresh);
        }
    }

    [Fact]
    public void SlotsUnlockInOrderAndAStoreWhoseTimeHasComeRollsFreeWithNewItems()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            OpenShop(game);
            // "#2" picks the second locked slot, which can't be unlocked while the first one is
            // still locked.
            game.Run("click " + Store + "ScrollRect/Content/ScrollListInGameStoreLockedItem(Clone)#2/Background/CurrencyButton");
            Assert.Contains("MessageBoxPopup(Clone)/UICanvas/Background/MainPanel/MessageText \"Unlock the slots before this one first.\"", game.Run("screen"));
            // The server refuses the same out-of-order unlock when it is asked directly, without
            // the interface.
            Assert.Equal("slot 3 can't be unlocked", Send(game, "unlockInGameStoreSlot", new { index = 3 }));
        }

        // The saved state is edited between sessions: setting the first player record's store
        // refresh time to 0 makes its refresh already due at the next start.
        JsonNode players = JsonNode.Parse(File.ReadAllText(GameServer.DefaultStateFile));
        players[0]["inGameStore"]["refreshTime"] = 0;
        File.WriteAllText(GameServer.DefaultStateFile, players.ToJsonString());

        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice, keepServerState: true))
        {
            // A due refresh shows a notification tag on the home screen's shop button before the
            // shop is opened.
            Assert.Contains(game.Run("screen"), line => line.StartsWith("HomeScreenDialog(Clone)/UICanvas/ShopButton/NotificationTag "));
            OpenShop(game);
            // 820 is the gem balance this player starts with (the next test sees the same), so the
            // due refresh cost nothing.
            Assert.Equal(820, Amount(ResourceTypes.HardCurrency));
            // The new timer starts near a full period, between 14000 and 14400 seconds.
            Assert.InRange(ServiceRegistry.Get<InGameStoreService>().SecondsTillNextRefresh, 14000, 14400);
        }
    }

    [Fact]
    public void ARealMoneyPackageEndsUnpaidAndGrantsNothing()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            OpenShop(game, "GemPacksTab");
            // The third gem-pack cell's button starts a store purchase; unlike the next test,
            // PayNextPurchase is not called first.
            game.Run("click " + Shop + "ShopItems/GemPacksPanel/ScrollRect/Content/PaymentItemCell(Clone)#3/Background/Button");
            game.Run("wait 1");

            string[] screen = game.Run("screen");
            Assert.Contains("MessageBoxPopup(Clone)/UICanvas/Background/TitleText \"Purchase not completed\"", screen);
            // The bar still shows 820, so the unpaid purchase granted no gems.
            Assert.Contains(Bar + "HardCurrency/CurrencyAmountText \"820\"", screen);
            // Reloading the server's balances checks that the server granted nothing either.
            Assert.Null(Send(game, "currencies", null));
            Assert.Equal(820, Amount(ResourceTypes.HardCurrency));
        }
    }

    [Fact]
    public void APaidPurchaseDuringPrimeTimeGetsItsBonusAndCountsForPrimeDayAndEachReceiptIsGrantedOnceAndAForgedOneNever()
    {
        // A second seeded device, whose player has a Prime Time and a Prime Day offer running.
        const string Brann = "seed-device-2";
        using (StartedGame game = new StartedGame(Brann))
        {
            // This player's start opens both offer dialogs, and they cover the home screen until
            // they are closed.
            game.Run("click PrimeTimeOfferDialog(Clone)/UICanvas/Background/GlobalPrimeShared/CloseButton");
            game.Run("click PrimeDayOfferDialog(Clone)/UICanvas/Background/GlobalPrimeShared/CloseButton");
            OpenShop(game, "GemPacksTab");
            string smallPack = Shop + "ShopItems/GemPacksPanel/ScrollRect/Content/PaymentItemCell(Clone)#3/Background/";
            string[] screen = game.Run("screen");
            // The small pack shows its normal 100 and the 120 it gives during Prime Time.
            Assert.Contains(smallPack + "OriginalQuantity \"100\"", screen);
            Assert.Contains(smallPack + "CurrentQuantity \"120\"", screen);

            // Makes the next store purchase end paid, so the click below completes.
            AppStore.Store.PayNextPurchase();
            game.Run("click " + smallPack + "Button");
            game.Run("wait 1");
            // 420 is the 300 gems this player starts with plus the 120 of the pack with its bonus.
            Assert.Contains(Bar + "HardCurrency/CurrencyAmountText \"420\"", game.Run("screen"));
            // Prime Day's reward comes for each 500 gems bought: 250 + 100 reach none.
            Assert.Equal(350, PvPTests.Saved(Brann).PrimeDay.BoughtHardCurrency);
            // No Prime Day reward has arrived yet.
            Assert.Empty(PvPTests.Saved(Brann).Inbox);

            // A second paid receipt, for the medium pack, is sent straight to the server for
            // validation.
            string receipt = PaidReceipt();
            Assert.Null(Send(game, PaymentRequests.ValidatePurchase, new { productIdentifier = "gems_medium", receipt = receipt }));
            PlayerRecord brann = PvPTests.Saved(Brann);
            // Validating the medium pack's receipt moves both Prime Day counters to these values.
            Assert.Equal(new[] { 400, 2 }, new[] { brann.PrimeDay.BoughtHardCurrency, brann.PrimeDay.ReceivedCount });
            // Exactly one inbox message arrives, sent as Prime Day, holding a hero and gems.
            Assert.Equal("prime_label_primeday_title", Assert.Single(brann.Inbox).Sender);
            Assert.Equal(new[] { "HERO", "HARD_CURRENCY" }, brann.Inbox[0].Rewards.Select(part => part.Type));

            // A receipt is granted only once: sending the same one again is refused.
            Assert.Contains("was granted already", Send(game, PaymentRequests.ValidatePurchase, new { productIdentifier = "gems_medium", receipt = receipt }));
            // A fresh valid receipt, issued for the medium pack, is refused when it is presented
            // as a different product.
            Assert.Contains("did not issue", Send(game, PaymentRequests.ValidatePurchase, new { productIdentifier = "gems_large", receipt = PaidReceipt() }));
            // A receipt the store never issued is refused.
            Assert.Contains("did not issue", Send(game, PaymentRequests.ValidatePurchase, new { productIdentifier = "gems_small", receipt = "order-forged" }));
            Assert.Null(Send(game, "currencies", null));
            // The server's balance is the starting 300, the small pack's 120 and the medium
            // receipt's 660, with nothing from the refused ones.
            Assert.Equal(300 + 120 + 660, Amount(ResourceTypes.HardCurrency));
        }
    }

    [Fact]
    public void ASummonWithATicketAddsARolledHeroForTheTicketAndItsPriceAndOneWithoutTheGoldIsRefused()
    {
        // Deleting the state file makes the PlayerStore below build from the seed data alone.
        File.Delete(GameServer.DefaultStateFile);
        PlayerStore store = new PlayerStore(SeedData.Load(GameServer.DefaultDataFile), GameServer.DefaultStateFile);
        // Leaves the seasoned player only 500 gold, less than a rare summon's price.
        store.Players.First(player => player.DeviceId == StartedGame.SeasonedPlayerDevice).Currencies["SoftCurrency"] = 500;
        // Saved to the state file so that the keepServerState start below loads it.
        store.Save();

        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice, keepServerState: true))
        {
            game.Run("click HomeScreenDialog(Clone)/UICanvas/GachaButton");
            // The first ticket cell holds 2 tickets before any summon.
            Assert.Contains(Gacha + "GachaItems/ScrollRect/Content/GachaItemCell(Clone)/CountPanel/CountLabel \"2\"", game.Run("screen"));

            // A Rare ticket's summoning costs 1500 gold.
            game.Run("click " + Gacha + "GachaItems/ScrollRect/Content/GachaItemCell(Clone)#2");
            // With 500 gold the rare summon is refused with a message box.
            game.Run("click " + Gacha + "BottomBar/SummoningButton");
            string[] screen = game.Run("screen");
            // The test keeps the saved settings with the server's state: their language may be any.
            Assert.Contains(screen, line => line.StartsWith("MessageBoxPopup(Clone)/UICanvas/Background/TitleText "));
            // The summoning button stays green and clickable after the refusal.
            Assert.Contains(Gacha + "BottomBar/SummoningButton [image Sprites/MetaLoop/UI/ButtonGreen] [button]", screen);
            // Dismisses the refusal before choosing the first ticket, whose summon fits the 500
            // gold.
            game.Run("click MessageBoxPopup(Clone)/UICanvas/Background/NoButton");

            game.Run("click " + Gacha + "GachaItems/ScrollRect/Content/GachaItemCell(Clone)");
            game.Run("click " + Gacha + "BottomBar/SummoningButton");
            game.Run("wait 1");
            game.Run("click " + Gacha + "QuickButton");
            // Gives the summon time to finish before the new hero and the screen are checked.
            game.Run("wait 3");

            // The new hero gets in-game id 10, the first id after the player's own nine heroes.
            HeroVO hero = ServiceRegistry.Get<HeroService>().GetCurrentPlayerHero(10);
            Assert.NotNull(hero);
            screen = game.Run("screen");
            // The presentation shows the localized name of the rolled hero's configuration.
            Assert.Contains(Gacha + "PresentationContainer/HeroTitle/HeroName \"" + global::Core.Localization.Localize.Text("hero_name_" + hero.ConfigId) + "\"", screen);
            // The description line must show localized text, not its raw key.
            Assert.DoesNotContain("hero_description_", screen.Single(line => line.StartsWith(Gacha + "PresentationContainer/DetailsPanel/Description/DescriptionText ")));
            Assert.Contains(Gacha + "GachaItems/ScrollRect/Content/GachaItemCell(Clone)/CountPanel/CountLabel \"1\"", screen);
            Assert.Contains(Gacha + "GachaItems/ScrollRect/Content/GachaItemCell(Clone)#2/CountPanel/CountLabel \"1\"", screen);
            // The summon took all 500 gold.
            Assert.Equal(0, Amount(ResourceTypes.SoftCurrency));
            Assert.DoesNotContain(game.Log, line => line.StartsWith("Exception"));
        }
    }

    [Fact]
    public void SummonsRollWithinTheTicketsStarsAndRaritiesAndOneWithoutATicketIsRefused()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            // Ticket configurations 1, 1 and 2, each redeemed once through the signal without any
            // UI.
            int[] tickets = { 1, 1, 2 };
            foreach (int ticket in tickets)
            {
                SignalRegistry<TicketVO>.Get<RedeemHeroTicketSignal>().Dispatch(new TicketVO { ConfigId = ticket, Amount = 1 });
                game.Run("wait 1");
            }
            // Heroes with ids above 9 are the summoned ones, in the order they were summoned.
            List<HeroVO> summoned = ServiceRegistry.Get<HeroService>().GetCurrentPlayerHeroes().ToList().FindAll(hero => hero.Id > 9);
            Assert.Equal(tickets.Length, summoned.Count);
            for (int i = 0; i < tickets.Length; i++)
            {
                GachaTicketConfigurationVO ticket = ServiceRegistry.Get<GachaConfigurationService>().GetGachaTicketConfiguration(tickets[i]);
                Assert.InRange(summoned[i].StarValue, ticket.MinStars, ticket.MaxStars);
                int weight;
                // TryGetValue leaves weight at 0 when the rarity is missing, so a rarity the
                // ticket can't roll fails the check below.
                ticket.HeroRarityWeights.TryGetValue(ServiceRegistry.Get<HeroConfigurationService>().GetHeroConfiguration(summoned[i].ConfigId).Balancing.Rarity, out weight);
                Assert.True(weight > 0);
            }
            // All three tickets were used up.
            Assert.Empty(ServiceRegistry.Get<GachaService>().GetSortedListOfAvailablePlayerTickets());

            // Ticket 3 is not owned, so the server refuses this summon and logs why.
            SignalRegistry<TicketVO>.Get<RedeemHeroTicketSignal>().Dispatch(new TicketVO { ConfigId = 3, Amount = 1 });
            game.Run("wait 1");
            Assert.Contains(game.Log, line => line.Contains("refused redeemHeroTicket: no ticket 3 to summon with"));
            // 12 heroes: the player's nine and the three summoned, with none added by the refused
            // summon.
            Assert.Equal(12, ServiceRegistry.Get<HeroService>().GetCurrentPlayerHeroCollectionCount());
            // Three successful summons took 500, 500 and 1500 gold from the starting 24500; the
            // refused one took nothing.
            Assert.Equal(24500 - 500 - 500 - 1500, Amount(ResourceTypes.SoftCurrency));
        }
    }

    /// <summary>
    /// The receipt of a paid purchase of the medium gem pack at the store.
    /// </summary>
    private static string PaidReceipt()
    {
        // Filled by the purchase callback; stays null if the callback hasn't run before the
        // return.
        string receipt = null;
        // Makes this purchase end paid, so the callback receives a receipt.
        AppStore.Store.PayNextPurchase();
        AppStore.Store.Purchase("com.elroria.riftworlds.gems.medium", result => receipt = result.Receipt);
        return receipt;
    }

    /// <summary>
    /// Opens the shop on its store tab, then shows the tab named.
    /// </summary>
    private static void OpenShop(StartedGame game, string tab = "StoreTab")
    {
        // The shop is always opened from the home screen; the wait lets the dialog appear before a
        // tab is clicked.
        game.Run("click HomeScreenDialog(Clone)/UICanvas/ShopButton");
        game.Run("wait 1");
        game.Run("click " + Shop + "ShopItems/Tabs/" + tab);
    }

    /// <summary>
    /// Buys a shop cell, given by its path under ShopItems, through its buy button and the
    /// confirmation popup, then waits for the server.
    /// </summary>
    private static void Buy(StartedGame game, string cell)
    {
        game.Run("click " + Shop + "ShopItems/" + cell + "/BuyButton");
        game.Run("click ShopBuyConfirmationPopup(Clone)/UICanvas/Background/OkButton");
        game.Run("wait 1");
    }

    /// <summary>
    /// Only the store's content lines, so the timer and other shop lines don't affect comparisons
    /// across sessions.
    /// </summary>
    private static string[] StoreLines(StartedGame game)
    {
        return game.Run("screen").Where(line => line.StartsWith(Store + "ScrollRect/Content/")).ToArray();
    }

    /// <summary>
    /// Reads the client's balance, which a direct Send changes only after a "currencies" request.
    /// </summary>
    private static int Amount(ResourceTypes type)
    {
        return ServiceRegistry.Get<ResourceService>().GetResourceByType(type).Amount;
    }

    /// <summary>
    /// Sends a request on the game's connection and waits for the answer: null when the server took it,
    /// else its error. The answer to "currencies" goes to the player's currencies.
    /// </summary>
    private static string Send(StartedGame game, string type, object data)
    {
        // Stays "no answer" when no reply arrives within the one-second wait below.
        string error = "no answer";
        RiftWorldsClientService client = ServiceRegistry.Get<RiftWorldsClientService>();
        client.SocketService.Send(type, data, answer =>
        {
            error = answer.Error;
            // Only a successful "currencies" answer is written into the client's balances.
            if (!answer.IsError && type == "currencies")
            {
                client.ReadCurrencies(answer.Data);
            }
        });
        // The answer callback runs only while the game runs, so this wait must come before error
        // is read.
        game.Run("wait 1");
        return error;
    }
}
