/*
 * UI tests boot the game through StartedGame on the seasoned player's device and drive it with
 * text commands: "click" on an object path, "wait" with a count, and "screen", which returns one
 * line per visible object and its text or image for the assertions to match. Server-side tests
 * skip the client and call the request classes directly on a player record loaded from the seed
 * data, with seeded Random instances. States and Data are the shared helpers: one reads quest
 * progress back out, the other builds request payloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Com.Elroria.Riftworlds.Protobuf.Data.Quests;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.Quest;
using ElroRia.RiftWorlds.MetaLoop.Quest.ListController;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Model;
using RiftWorldsServer;
using GameObject = UnityEngine.GameObject;
using Xunit;

public class QuestTests
{
    /// <summary>
    /// Path prefixes of the quest log, the first daily quest cell in its first tab panel, the Home
    /// guide quest's details area and the hero details panels, which the commands and expected
    /// screen lines are built from.
    /// </summary>
    private const string Log = "QuestLogDialog(Clone)/UICanvas/";
    private const string Daily = Log + "TabControl/TabPanel1/Quests/ScrollRect/Content/ScrollListQuestCell(Clone)";
    private const string Guide = "HomeScreenDialog(Clone)/UICanvas/GuideQuestControl/Mask/DetailsArea/";
    private const string Runes = "HeroDetailsDialog(Clone)/UICanvas/PanelContainer/";

    [Fact]
    public void TheQuestLogListsEachTabsQuestsWithProgressAndACollectedRewardStaysCollected()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            // Home holds the guide quests' notification bar, the log its guide quest list and its bottom bar.
            GameObject.Find("HomeScreenDialog(Clone)/UICanvas/GuideQuestNotificationBar").GetComponent<GuideQuestNotificationBar>().UpdateView("Next: win 3 battles");
            Assert.Contains("HomeScreenDialog(Clone)/UICanvas/GuideQuestNotificationBar/Label \"Next: win 3 battles\"", game.Run("screen"));
            game.Run("click HomeScreenDialog(Clone)/UICanvas/QuestButton");
            game.Run("wait 1");
            // The bottom bar is filled directly with the model's first daily quest, so its name
            // label can be checked against the same "Victorious" shown in the daily list below.
            GameObject.Find("QuestLogDialog(Clone)/UICanvas/BottomBar").GetComponent<QuestLogBottomBar>().UpdateView(ModelRegistry.Get<QuestModel>().GetQuestsOfType(QuestTypes.QUEST_TYPE_DAILY).First());
            string[] screen = game.Run("screen");
            Assert.Contains(Log + "BottomBar/NameLabel \"Victorious\"", screen);
            Assert.True(GameObject.Find("QuestLogDialog(Clone)/UICanvas/GuideQuests").GetComponent<GuideQuestListController>().isActiveAndEnabled);
            Assert.DoesNotContain(screen, line => line.StartsWith(Log + "GuideQuests/NoDataAvailableLabel"));
            Assert.Contains(Log + "TabControl/Tabs/MonthlyTab/NotificationTag/Text \"1\"", screen);
            Assert.Contains(Daily + "/NameLabel \"Victorious\"", screen);
            Assert.Contains(Daily + "/DescriptionLabel \"Win 3 battles\"", screen);
            Assert.Contains(Daily + "#2/StatusView/Label \"0/1\"", screen);
            // One of the two daily quests counts as completed: the "Victorious" quest, whose
            // reward is collected next, while the "#2" cell still stands at 0/1.
            Assert.Contains(Log + "TabControl/TabPanel1/Quests/CompletedInfoBar/CompletedLabel \"1/2\"", screen);

            game.Run("click " + Daily + "/CollectButton");
            game.Run("wait 1");
            Assert.Contains("RewardPopup(Clone)/UICanvas/Background/RewardsList/ScrollRect/Content/RewardCell(Clone)/Label \"200\"", game.Run("screen"));
            game.Run("click RewardPopup(Clone)/UICanvas/Background/OkButton");
            // The weekly tab is opened only after the reward popup is dismissed with its OK
            // button.
            game.Run("click " + Log + "TabControl/Tabs/WeeklyTab");
            game.Run("wait 1");
            screen = game.Run("screen");
            Assert.Contains(Log + "TabControl/TabPanel2/Quests/ScrollRect/Content/ScrollListQuestCell(Clone)/StatusView/Label \"12/20\"", screen);
            Assert.Contains(screen, line => line.StartsWith("RatingPopup(Clone)/UICanvas/Container/Title"));
        }

        // The second game, built with the extra true argument, must still show the daily reward as
        // collected and a soft currency of 24700, the same balance the server test below reaches
        // by collecting quest 101.
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice, true))
        {
            // The log opens on the first tab with a reward to collect, the monthly one now.
            game.Run("click HomeScreenDialog(Clone)/UICanvas/QuestButton");
            game.Run("wait 1");
            Assert.Contains(Log + "TabControl/Tabs/MonthlyTab/Selected [image Sprites/MetaLoop/Quest/TabSelected]", game.Run("screen"));
            game.Run("click " + Log + "TabControl/Tabs/DailyTab");
            game.Run("wait 1");
            string[] screen = game.Run("screen");
            Assert.Contains(Daily + "/CollectedLabel \"Collected\"", screen);
            Assert.Contains(Log + "CurrencyBars(Clone)/CurrencyBarSCShort/SoftCurrency/CurrencyAmountText \"24700\"", screen);
        }
    }

    [Fact]
    public void TheHomeGuideQuestCollectsItsRewardThenShowsTheNextWhichLeadsToItsDialog()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            // Collecting the guide quest pays 500 and replaces the details area with the next
            // guide quest, "Power up a rune", still at 0/1.
            game.Run("click " + Guide + "CollectButton");
            game.Run("wait 1");
            string[] screen = game.Run("screen");
            Assert.Contains("RewardAnimationPopup(Clone)/UICanvas/Background/RewardAnimationPanel/RewardCellWithoutButton(Clone)/Label \"500\"", screen);
            Assert.Contains(Guide + "DescriptionLabel \"Power up a rune\"", screen);
            Assert.Contains(Guide + "StatusView/Label \"0/1\"", screen);

            game.Run("click RewardAnimationPopup(Clone)/UICanvas/Background/CloseButton");
            game.Run("click " + Guide + "StartButton");
            game.Run("wait 1");
            Assert.Contains(game.Run("screen"), line => line.StartsWith("HeroDetailsDialog(Clone)/UICanvas/PanelContainer/TabButtons/RunesTab"));

            // The guide has led the player on: the input its banner blocked for the slide-out is back.
            game.Run("click HeroDetailsDialog(Clone)/UICanvas/BackButton(Clone)");
            game.Run("wait 1");
            Assert.Contains(game.Run("screen"), line => line.StartsWith(Guide + "StartButton"));
            // The game's log is checked as well as the screen: no line may report blocked input
            // once the player is back on Home.
            Assert.DoesNotContain(game.Log, line => line.Contains("input is blocked"));

            // A rune powered up (from +0 its chance is 1): the server counts it, and Home's guide quest can be collected.
            game.Run("click " + Guide + "StartButton");
            game.Run("wait 1");
            game.Run("click " + Runes + "TabButtons/RunesTab");
            game.Run("click " + Runes + "TabPanels/PlayerRuneInventoryPanel/RuneContentContainer/RuneSetListPanel/ScrollRect/Content/RuneSetCell(Clone)");
            game.Run("click " + Runes + "TabPanels/PlayerRuneInventoryPanel/RuneContentContainer/RuneListPanel/RunesGrid/Content/RuneRow(Clone)/RuneCell(Clone)");
            game.Run("click HeroDetailsDialog(Clone)/UICanvas/HeroContextContainer/RuneContextContainer/PlayerInventoryRunePopUp/PopupContainer/ButtonBar/PowerUpButton");
            game.Run("wait 1");
            // The power-up is paid with soft currency and then given six waits to finish before
            // its popup is closed.
            game.Run("click RunePowerUpPopup(Clone)/UICanvas/Background/SCButtonContainer/SCPowerupButton");
            game.Run("wait 6");
            game.Run("click RunePowerUpPopup(Clone)/UICanvas/Background/CloseButton");
            game.Run("click HeroDetailsDialog(Clone)/UICanvas/BackButton(Clone)");
            game.Run("wait 1");
            game.Run("click " + Guide + "CollectButton");
            game.Run("wait 1");
            Assert.Contains("RewardAnimationPopup(Clone)/UICanvas/Background/RewardAnimationPanel/RewardCellWithoutButton(Clone)/Label \"25\"", game.Run("screen"));
            // Beyond the 25 reward, the run must have logged no line starting with "Exception" or
            // "Error".
            Assert.DoesNotContain(game.Log, line => line.StartsWith("Exception") || line.StartsWith("Error"));
        }
    }

    [Fact]
    public void AQuestsRewardIsGrantedOnceAndOnlyOnceItsConditionIsMet()
    {
        GameBalancing balancing = GameBalancing.Load(GameBalancing.DefaultResourcesDirectory);
        // The fixed seed keeps any random choice in the collect request the same on every run.
        QuestRequests quests = new QuestRequests(balancing, new Random(1));
        PlayerRecord aria = SeedData.Load(GameServer.DefaultDataFile).Players.First(player => player.DeviceId == StartedGame.SeasonedPlayerDevice);

        // Quest 102 is refused while in progress, 101 is paid once, and a second collect of 101 is
        // refused as claimed, leaving the balance at 24700 from the single payment.
        Assert.Equal("quest 102 has no reward to collect: it is QUEST_STATE_IN_PROGRESS", Assert.Throws<RequestRefusedException>(() => quests.Collect(aria, Data(new { questId = 102 }))).Message);
        quests.Collect(aria, Data(new { questId = 101 }));
        Assert.Equal("quest 101 has no reward to collect: it is QUEST_STATE_CLAIMED", Assert.Throws<RequestRefusedException>(() => quests.Collect(aria, Data(new { questId = 101 }))).Message);
        Assert.Equal(24700, aria.Currencies["SoftCurrency"]);
    }

    [Fact]
    public void WhatThePlayerDoesCountsForTheQuestsOnItsConditionUpToTheirGoal()
    {
        GameBalancing balancing = GameBalancing.Load(GameBalancing.DefaultResourcesDirectory);
        // A different seeded player is used here, so the counts start from that record's own quest
        // states.
        PlayerRecord player = SeedData.Load(GameServer.DefaultDataFile).Players.First(record => record.DeviceId == "seed-device-5");

        // A won battle: the result requests count it so.
        QuestRequests.Count(player, balancing, "WIN_BATTLES_X", 1);
        Assert.Equal(new[] { "1 QUEST_STATE_COMPLETE 1", "101 QUEST_STATE_IN_PROGRESS 1", "102 QUEST_STATE_IN_PROGRESS 0" }, States(player));
        // Adding 5 would take quest 101 from 1 to 6, but its progress stops at its goal of 3.
        // Quest 1, already complete, stays at 1.
        QuestRequests.Count(player, balancing, "WIN_BATTLES_X", 5);
        // Redeeming a gacha ticket is what completes quest 102, at 1.
        new GachaRequests(balancing, new Random(2)).RedeemTicket(player, Data(new { ticketConfigId = 1 }));
        Assert.Equal(new[] { "1 QUEST_STATE_COMPLETE 1", "101 QUEST_STATE_COMPLETE 3", "102 QUEST_STATE_COMPLETE 1" }, States(player));

        // The claimed guide quest brings the next, whose team of 3 is a total reached, not added to.
        new QuestRequests(balancing, new Random(3)).Collect(player, Data(new { questId = 1 }));
        HeroRequests heroes = new HeroRequests(balancing);
        heroes.CommitTeams(player, Data(new { teams = new[] { new { id = 1, heroIds = new[] { 1, 2 }, leaderId = 1 } } }));
        Assert.Equal("2 QUEST_STATE_IN_PROGRESS 2", States(player)[3]);
        // A team of three heroes sets the progress to 3 rather than adding it to the earlier 2,
        // which would give 5.
        heroes.CommitTeams(player, Data(new { teams = new[] { new { id = 1, heroIds = new[] { 1, 2, 4 }, leaderId = 1 } } }));
        Assert.Equal("2 QUEST_STATE_COMPLETE 3", States(player)[3]);
    }

    /// <summary>
    /// Formats each quest, in list order, as "id state progress", e.g. "101 QUEST_STATE_COMPLETE
    /// 3", so whole lists can be compared as one array.
    /// </summary>
    private static string[] States(PlayerRecord player)
    {
        return player.Quests.Select(quest => quest.Id + " " + quest.State + " " + quest.Progress).ToArray();
    }

    /// <summary>
    /// Turns an anonymous object into the JsonElement payload the request methods take, with
    /// property names kept as written, e.g. questId.
    /// </summary>
    private static JsonElement Data(object data)
    {
        return JsonSerializer.SerializeToElement(data);
    }
}
