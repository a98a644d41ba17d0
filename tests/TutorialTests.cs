using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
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
    private const string MessageText = Message + "LeftElements/SpeechBubble/MessageText ";
    private const string Pointers = "Boot/TutorialManager/TutorialPointers(Clone)/";
    private const string Home = "HomeScreenDialog(Clone)/UICanvas/";
    private const string TeamSetup = "TeamSetupDialog(Clone)/UICanvas/";
    private const string Team = TeamSetup + "TeamSelection/TabPanel2/ScrollGridHero";
    private const string CollectionHero = TeamSetup + "HeroCollection/HeroCollectionGrid/Content/HeroGridRow(Clone)/HeroCell(Clone)";

    [Fact]
    public void ANewPlayerIsLedByTheInitialTutorialsMessagesAndMasksToItsEnd()
    {
        using (StartedGame game = new StartedGame(NewPlayerDevice))
        {
            Assert.Contains(MessageText + "\"Put your new hero into your team.\"", game.Run("screen"));
            game.Run("click " + Message + "CatchAllBackground");
            game.Run("wait 1");
            Assert.Contains(Pointers + "Arrow/ArrowImage [image Sprites/MetaLoop/Tutorial/Arrow]", game.Run("screen"));
            Assert.True(TakesTaps(Home + "HeroesButton"));
            Assert.False(TakesTaps(Home + "QuestButton"));

            game.Run("click " + Home + "HeroesButton");
            game.Run("wait 2");
            Assert.Contains(Pointers + "Finger [image Sprites/MetaLoop/Tutorial/Finger]", game.Run("screen"));
            Assert.True(TakesTaps(CollectionHero + "/Panel/HeroImage"));
            Assert.False(TakesTaps(TeamSetup + "BottomBar/DetailsButton"));

            game.Run("drag " + CollectionHero + " " + Team);
            game.Run("wait 1");
            Assert.Contains(Pointers + "Arrow/ArrowImage [image Sprites/MetaLoop/Tutorial/Arrow]", game.Run("screen"));
            Assert.True(TakesTaps(TeamSetup + "HomeButton(Clone)"));

            game.Run("click " + TeamSetup + "HomeButton(Clone)");
            game.Run("wait 2");
            Assert.Contains(MessageText + "\"Well done! Your quests show you what to do next.\"", game.Run("screen"));
            game.Run("click " + Message + "CatchAllBackground");
            game.Run("wait 2");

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

        using (StartedGame game = new StartedGame(NewPlayerDevice, keepServerState: true))
        {
            game.Run("wait 1");
            Assert.DoesNotContain(game.Run("screen"), line => line.StartsWith("Boot/TutorialManager/"));
            Assert.True(TakesTaps(Home + "QuestButton"));
            Assert.True(ServiceRegistry.Get<PlayerService>().GetCurrentPlayer().TutorialFinished);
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
            Assert.DoesNotContain(game.Run("screen"), line => line.StartsWith(Message));

            game.Run("click " + TeamSetup + "BottomBar/UpgradeButton");
            game.Run("wait 1");
            Assert.Contains(MessageText + "\"Feed heroes to this hero to make it stronger.\"", game.Run("screen"));
        }
    }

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
    /// Whether the object at the path takes taps, which the tutorial's mask takes from all but what it points at.
    /// </summary>
    private static bool TakesTaps(string path)
    {
        return GameObject.Find(path).GetComponent<Graphic>().raycastTarget;
    }
}
