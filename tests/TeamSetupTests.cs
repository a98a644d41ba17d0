/*
 * Exercises the team setup dialog through the test host's text commands. Each test opens the
 * roster from Home, reads the screen dump and drags hero cells between the collection grid and the
 * team grid. It then clicks through buttons and message boxes. Dump lines are object paths
 * followed by bracketed tags or quoted text. HeroConfigs and Cell read the hero icon's sprite path
 * in those lines to learn which configuration each cell shows. The first test starts a second game
 * with keepServerState true and expects the team the first game saved.
 */
using System.Collections.Generic;
using System.Linq;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using Xunit;

public class TeamSetupTests
{
    private const string Dialog = "TeamSetupDialog(Clone)/UICanvas/";
    private const string Team = Dialog + "TeamSelection/TabPanel2/ScrollGridHero";
    private const string Collection = Dialog + "HeroCollection/HeroCollectionGrid";
    private const string MessageBox = "MessageBoxPopup(Clone)/UICanvas/Background/";
    /// <summary>
    /// Tag text on a hero cell's icon line; what follows it, up to the closing bracket, is the
    /// configuration id. For example "/Panel/HeroImage [image Sprites/Heroes/Icons/5]" gives 5.
    /// </summary>
    private const string HeroImage = "/Panel/HeroImage [image Sprites/Heroes/Icons/";

    [Fact]
    public void AHeroDraggedIntoTheTeamIsSavedOnLeavingAndStaysThereAfterARestart()
    {
        using (StartedGame game = OpenRoster(false))
        {
            string[] screen = game.Run("screen");
            // The seeded team and collection as configuration ids in grid order; the collection
            // holds configuration 5 twice and configuration 4 and 1 also sit in the team.
            Assert.Equal(new[] { 3, 2, 4, 1 }, HeroConfigs(screen, Team));
            Assert.Equal(new[] { 6, 5, 4, 1, 5 }, HeroConfigs(screen, Collection));
            Assert.Contains(Dialog + "TeamSelection/LeaderSkillText/LS_description \"All heroes gain 15% attack\"", screen);
            Assert.Contains(Dialog + "BottomBar/RunesButton/NotificationTag/Text \"2\"", screen);

            // Cell picks the first collection cell showing configuration 5, and the drop target is
            // the team grid's own path.
            game.Run("drag " + Cell(screen, Collection, 5) + " " + Team);
            List<KeyValuePair<DialogNames, TransitionContext>> opened = new List<KeyValuePair<DialogNames, TransitionContext>>();
            // Added only after the drag, so the one dialog open it records is the one the Details
            // click causes. Single fails if none or more than one opened.
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().AddListener((name, context) => opened.Add(new KeyValuePair<DialogNames, TransitionContext>(name, context)));
            game.Run("click " + Dialog + "BottomBar/DetailsButton");
            game.Run("wait 1");
            Assert.Equal(DialogNames.HeroDetails, opened.Single().Key);
            HeroContext details = (HeroContext)opened.Single().Value;
            // The HeroDetails context carries hero id 3 and the ids 1 to 5 as the collection to
            // page through.
            Assert.Equal(3, details.HeroId);
            Assert.Equal(new long[] { 1, 2, 3, 4, 5 }, details.HeroCollection);

            // Leaving through Home is the save point; the restarted game below only shows
            // configuration 5 if this save reached the server.
            game.Run("click " + Dialog + "HomeButton(Clone)");
            game.Run("wait 1");
            Assert.DoesNotContain(game.Log, line => line.StartsWith("Exception"));
        }
        // With keepServerState true the team grid shows the four original heroes followed by the
        // configuration 5 just added.
        using (StartedGame game = OpenRoster(true))
        {
            Assert.Equal(new[] { 3, 2, 4, 1, 5 }, HeroConfigs(game.Run("screen"), Team));
        }
    }

    [Fact]
    public void ATeamRefusesASecondHeroOfAConfigurationOrASixthHeroAndTheServerAnEmptyBattleTeam()
    {
        using (StartedGame game = OpenRoster(false))
        {
            // Configuration 1 is already in the team, so this drag is refused with a message box
            // and the team stays at four.
            game.Run("drag " + Cell(game.Run("screen"), Collection, 1) + " " + Team);
            Assert.Contains(MessageBox + "MainPanel/MessageText \"A team can't hold two of the same hero.\"", game.Run("screen"));
            game.Run("click " + MessageBox + "OkButton");
            // Configuration 5 takes the fifth place, so the configuration 6 drag that follows
            // meets a full team.
            game.Run("drag " + Cell(game.Run("screen"), Collection, 5) + " " + Team);
            game.Run("drag " + Cell(game.Run("screen"), Collection, 6) + " " + Team);
            Assert.Contains(MessageBox + "MainPanel/MessageText \"The team is full.\"", game.Run("screen"));
            game.Run("click " + MessageBox + "OkButton");

            // Each pass drags whatever hero sits in the team grid's first cell back to the
            // collection; five passes empty a team of five.
            for (int i = 0; i < 5; i++)
            {
                game.Run("drag " + Team + "/Content/HeroGridRow(Clone)/HeroCell(Clone) " + Collection);
            }
            // The empty team goes out on leaving. The server refuses commitTeams, the dialog stays
            // open with its message box, and the team grid stays empty.
            game.Run("click " + Dialog + "HomeButton(Clone)");
            game.Run("wait 1");

            Assert.Contains(game.Log, line => line.Contains("The game server refused commitTeams: team 1 needs at least one hero"));
            string[] screen = game.Run("screen");
            Assert.Contains(MessageBox + "MainPanel/MessageText \"A team needs at least one hero.\"", screen);
            Assert.Empty(HeroConfigs(screen, Team));

            // The screen goes on: a hero put back, Home saves the team and leaves.
            game.Run("click " + MessageBox + "OkButton");
            // One hero back in the team is enough for Home to save and reach the home screen.
            game.Run("drag " + Cell(game.Run("screen"), Collection, 2) + " " + Team);
            game.Run("click " + Dialog + "HomeButton(Clone)");
            game.Run("wait 1");
            Assert.Contains(game.Run("screen"), line => line.StartsWith("HomeScreenDialog(Clone)/UICanvas/HeroesButton"));
            Assert.DoesNotContain(game.Log, line => line.StartsWith("Exception"));
        }
    }

    [Fact]
    public void ALevelOnePlayersRunesAndUpgradeTellTheLevelThatUnlocksThem()
    {
        // This seeded device is below both unlock levels: Runes and Upgrade each answer with a
        // message box naming the level. Neither the details nor the upgrade dialog opens.
        using (StartedGame game = OpenRoster(false, "seed-device-5"))
        {
            game.Run("click " + Dialog + "BottomBar/RunesButton");
            game.Run("wait 0.5");
            Assert.Contains(MessageBox + "MainPanel/MessageText \"Unlocks at level 3\"", game.Run("screen"));
            game.Run("click " + MessageBox + "OkButton");
            game.Run("click " + Dialog + "BottomBar/UpgradeButton");
            game.Run("wait 0.5");
            string[] screen = game.Run("screen");
            Assert.Contains(MessageBox + "MainPanel/MessageText \"Unlocks at level 2\"", screen);
            Assert.DoesNotContain(screen, line => line.StartsWith("HeroDetailsDialog(Clone)") || line.StartsWith("HeroUpgradeDialog(Clone)"));
        }
    }

    /// <summary>
    /// Starts a game for the device and opens the roster from Home's Heroes button; the one second
    /// wait lets the dialog open before the caller reads the screen.
    /// </summary>
    private static StartedGame OpenRoster(bool keepServerState, string device = StartedGame.SeasonedPlayerDevice)
    {
        StartedGame game = new StartedGame(device, keepServerState);
        game.Run("click HomeScreenDialog(Clone)/UICanvas/HeroesButton");
        game.Run("wait 1");
        return game;
    }

    /// <summary>
    /// The configuration ids of the heroes a grid shows, in order.
    /// </summary>
    private static int[] HeroConfigs(string[] screen, string grid)
    {
        // Keeps only lines under the grid's path that carry the icon tag, in dump order, and
        // parses the text after the tag with the closing bracket trimmed. An empty grid gives an
        // empty array, and a non-numeric id makes int.Parse throw.
        return screen.Where(line => line.StartsWith(grid + "/") && line.Contains(HeroImage))
            .Select(line => int.Parse(line.Substring(line.IndexOf(HeroImage) + HeroImage.Length).TrimEnd(']')))
            .ToArray();
    }

    /// <summary>
    /// The path of the grid's first cell showing a hero of the configuration.
    /// </summary>
    private static string Cell(string[] screen, string grid, int configId)
    {
        // First throws when no cell of the grid shows that configuration. Cutting before the icon
        // tag leaves the cell's own path, which drag commands take.
        string line = screen.First(l => l.StartsWith(grid + "/") && l.EndsWith(HeroImage + configId + "]"));
        return line.Substring(0, line.IndexOf(HeroImage));
    }
}
