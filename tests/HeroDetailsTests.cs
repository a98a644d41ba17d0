/*
 * Drives the hero details dialog of the seasoned player's save through a StartedGame. The dialog
 * is opened by dispatching OpenDialogSignal with a HeroContext, then the test reads screen dumps,
 * clicks controls and asserts on the lines. Each screen line is a hierarchy path followed by
 * quoted text or a bracketed image. A second StartedGame that keeps the server state checks that
 * the favourite mark set in the first one is saved. A separate test binds the configuration
 * providers on a fresh game and checks HeroStatsService's base stats directly.
 */
using System.Collections.Generic;
using System.Linq;
using ElroRia.RiftWorlds.Assets.Scripts.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Heroes;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop.Common.Heroes;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using UnityEngine;
using Xunit;

public class HeroDetailsTests
{
    /// <summary>
    /// The constants are path prefixes of screen lines, so assertions can build full lines by
    /// concatenation.
    /// </summary>
    private const string Canvas = "HeroDetailsDialog(Clone)/UICanvas/";
    private const string Overview = Canvas + "HeroContextContainer/DefaultContextContainer/HeroOverview/";
    private const string Panel = Canvas + "PanelContainer/TabPanels/HeroDetailsPanel/";
    private const string Skills = Panel + "SkillsGroup/SkillsScroll/ScrollRect/Content/";

    [Fact]
    public void DetailsShowTheHerosStatsSkillsAndModelPageThroughTheTeamAndTheFavouriteMarkIsSaved()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            // Hero 1 is Aldric, the first id in the team list that OpenDetails passes.
            string[] screen = OpenDetails(game, 1);
            Assert.Contains(Overview + "HeroInfo/HeroName \"Aldric\"", screen);
            Assert.Contains(Overview + "StarImage [image Sprites/Heroes/Stars/3]", screen);
            Assert.Contains(Panel + "TopStatsContainer/Column1Container/Level/LevelText \"Level <color=#FFE95A>14</color><size=-10><color=#B1B1B1>/20</color></size>\"", screen);
            Assert.Contains(Panel + "BottomStatsContainer/Column1Container/DamagePerAttack/DamagePerAttackText \"Damage <color=#FFFFFFFF>129</color>\"", screen);
            Assert.Contains(Panel + "BottomStatsContainer/Column2Container/Defense/DefenseText \"Defense <color=#FFFFFFFF>97</color>\"", screen);
            // Only skill image lines are kept and the Skills prefix is cut off, so cell-relative
            // paths are compared. The ultimate cell is listed before the primary one.
            Assert.Equal(new[] { "UltimateSkillCell(Clone)/SkillImage [image Sprites/Skills/Icons/3]", "PrimarySkillCell(Clone)/SkillImage [image Sprites/Skills/Icons/1]" },
                screen.Where(line => line.StartsWith(Skills) && line.Contains("/SkillImage")).Select(line => line.Substring(Skills.Length)));
            // ShownModel yields the loaded model's configuration id, so 1 means hero 1's model has
            // finished loading.
            Assert.Equal(1, ShownModel());
            game.Run("click " + Skills + "PrimarySkillCell(Clone)");
            Assert.Contains(Canvas + "SkillTooltip(Clone)/NameLabel \"Strike\"", game.Run("screen"));

            // NextButton steps to the next id of the context's team list, hero 2 (Brynn).
            game.Run("click " + Canvas + "HeroContextContainer/DefaultContextContainer/HeroSelector/NextButton");
            game.Run("click " + Overview + "FavoriteContainer/FavoriteButton");
            // The wait gives the favourite click a second of game time before the screen is read.
            game.Run("wait 1");

            screen = game.Run("screen");
            Assert.Contains(Overview + "HeroInfo/HeroName \"Brynn\"", screen);
            Assert.Contains(Overview + "FavoriteContainer/FavoriteButton/Text \"Unfavourite\"", screen);
            Assert.Equal(2, ShownModel());

            // The listener is added only after the dialog is open, so it captures just the
            // dispatch caused by the upgrade click; Single fails on none or several.
            List<TransitionContext> opened = new List<TransitionContext>();
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().AddListener((name, context) => opened.Add(context));
            game.Run("click " + Canvas + "HeroContextContainer/HeroDetailsContextContainer/UpgradeContainer/UpgradeButton");
            // The upgrade opens for the hero currently shown (2), not for the hero the details
            // were opened with (1).
            Assert.Equal(2, ((HeroContext)opened.Single()).HeroId);
            Assert.DoesNotContain(game.Log, line => line.StartsWith("Exception"));
        }
        // keepServerState starts a new client against the kept server data, so the Unfavourite
        // label can only come from what the server saved.
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice, keepServerState: true))
        {
            string[] screen = OpenDetails(game, 2);
            Assert.Contains(Overview + "FavoriteContainer/FavoriteButton/Text \"Unfavourite\"", screen);
            Assert.Contains(Overview + "FavoriteContainer/Lock/Closed [image Sprites/MetaLoop/HeroDetails/LockClosed]", screen);
        }
    }

    [Fact]
    public void StatsScaleByTheProgressionModifierOfTheStarValueAndLevelButSpeedAndCriticalsDoNot()
    {
        // This test has no StartedGame, so it resets and binds the configuration providers itself
        // before asking for the service.
        FreshGame.Reset();
        ExternalDependenciesRegistry.Bind<IHeroConfigurationProvider>(new UnityHeroConfigurationProvider());
        ExternalDependenciesRegistry.Bind<IHeroProgressionConfigurationProvider>(new UnityHeroProgressionConfigurationProvider());

        HeroStatsVO stats = ServiceRegistry.Get<HeroStatsService>().GetBaseHeroStats(4, 2, 10);

        // Hit points and ability power are compared to two places because they come out of the
        // progression scaling.
        Assert.Equal(1445f, stats.HitPoints, 2);
        Assert.Equal(204f, stats.AbilityPower, 2);
        // Speed and critical chance are compared exactly, since they are not scaled.
        Assert.Equal(0.9f, stats.AttackSpeed);
        Assert.Equal(0.1f, stats.CriticalChance);
    }

    /// <summary>
    /// The hero configuration of the loaded 3D model of the details; 0 while none is loaded.
    /// </summary>
    private static int ShownModel()
    {
        // The model is cast to AsyncHeroModel; its character stays null until loading finishes,
        // which is when 0 is returned.
        AsyncHeroModel model = (AsyncHeroModel)Object.FindObjectOfType<HeroModelUI>().Model;
        return model.character != null ? model.HeroConfigId : 0;
    }

    /// <summary>
    /// Opens the details of a hero of the seasoned player's first team, as the team setup does.
    /// </summary>
    private static string[] OpenDetails(StartedGame game, long heroId)
    {
        // The read-only list 1 to 4 is the team the selector pages through. HeroDetailsState.Hero
        // picks the plain details view.
        HeroContext context = new HeroContext(heroId, new long[] { 1, 2, 3, 4 }.ToReadOnly(), HeroDetailsState.Hero);
        SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.Quests_HeroDetails, context);
        // One second of game time lets the dialog open before the screen is dumped.
        game.Run("wait 1");
        return game.Run("screen");
    }
}
