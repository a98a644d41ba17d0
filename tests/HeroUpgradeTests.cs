/*
 * Covers hero upgrades at three levels. The first is the full dialog: food heroes are dragged into
 * slots, then power-up and evolve are clicked, and the test checks hero XP, level, star value,
 * removed food heroes, soft currency and the result popups. The second is HeroProgressionService,
 * fed by SetUpgradeHeroSignal and AddFoodHeroSignal over heroes set by Progression, where it
 * checks forecasts, costs and evolution rules. The third is the server's HeroRequests, which must
 * refuse an empty upgrade without touching the player record.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using ElroRia.RiftWorlds.Assets.Scripts.Balancing;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.Common.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.VOs;
using RiftWorldsServer;
using UnityEngine;
using Xunit;

public class HeroUpgradeTests
{
    private const string Dialog = "HeroUpgradeDialog(Clone)/UICanvas/";
    private const string Slots = Dialog + "SlotBox/";
    /// <summary>
    /// A "#n" suffix picks the nth sibling of that name and no suffix the first, so SecondRow is
    /// the second row of the collection grid.
    /// </summary>
    private const string SecondRow = Dialog + "HeroCollection/HeroCollectionGrid/Content/HeroRow(Clone)#2/";

    [Fact]
    public void FoodHeroesDraggedIntoTheSlotsPowerUpAHeroAndAHeroAtItsMaximumLevelEvolves()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            HeroService heroes = ServiceRegistry.Get<HeroService>();
            HeroUpgradeHelper.GotoHeroUpgradeIfUpgradeUnlocked(new HeroContext(2));
            game.Run("wait 0.5");
            string[] screen = game.Run("screen");
            // With no food hero in a slot, no power-up button is shown.
            Assert.DoesNotContain(screen, line => line.Contains("PowerUpButton"));
            // The collection, hero 2 left out, sorted by level: 3 1 6 4, then 5 8 7 9.
            Assert.Contains(SecondRow + "HeroUpgradeListCell(Clone)#3/ButtonPanel/HeroImage [image Sprites/Heroes/Icons/1]", screen);

            // Hero 7 onto the second food slot (a path with spaces, which the drag command can't take), hero 8
            // onto the slot box: the first free slot.
            EngineInput.Drag(SecondRow + "HeroUpgradeListCell(Clone)#3", Slots + "FoodSlots/FoodSlotCell (2)");
            // The short wait lets the first drop settle before the next drag starts.
            game.Run("wait 0.1");
            game.Run("drag " + SecondRow + "HeroUpgradeListCell(Clone)#2 " + Slots + "GlobalReceiver");

            screen = game.Run("screen");
            Assert.Contains(Slots + "FoodSlots/FoodSlotCell (1)/HeroSlotCell(Clone)/ButtonPanel/HeroImage [image Sprites/Heroes/Icons/4]", screen);
            Assert.Contains(Slots + "FoodSlots/FoodSlotCell (2)/HeroSlotCell(Clone)/ButtonPanel/HeroImage [image Sprites/Heroes/Icons/1]", screen);
            // 40 XP + 150 x 1.5 (hero 7, of hero 2's world) + 180 (hero 8) of the 600 level 12 needs.
            Assert.Contains(Slots + "InfoController/PowerUpInfoContainer/XpComponent/XpPercent \"74.2%\"", screen);
            // 640 matches the 320 per food hero at level 12 seen in the forecast test, times two
            // food heroes.
            Assert.Contains(Slots + "InfoController/PowerUpButton/PowerUpAmountText \"640\"", screen);

            game.Run("click " + Slots + "InfoController/PowerUpButton");
            // Three seconds lets the request finish and the result popup open before the screen is
            // read.
            game.Run("wait 3");
            screen = game.Run("screen");
            // 445 XP stays below the 600 that level 12 needs, so the level is unchanged.
            Assert.Equal(445, heroes.GetCurrentPlayerHero(2).Xp);
            Assert.Equal(12, heroes.GetCurrentPlayerHero(2).Level);
            // Food heroes are consumed by the power-up.
            Assert.Null(heroes.GetCurrentPlayerHero(7));
            Assert.Null(heroes.GetCurrentPlayerHero(8));
            Assert.Contains(Dialog + "CurrencyBars(Clone)/CurrencyBarSCShort/SoftCurrency/CurrencyAmountText \"23860\"", screen);
            // PrevValue shows hero 2's hit points before the upgrade.
            Assert.Contains("HeroUpgradedPopup(Clone)/UICanvas/ValuesContainer/HPContainer/Values/PrevValue \"2160\"", screen);
            Assert.Contains(screen, line => line.StartsWith("HeroUpgradedPopup(Clone)/UICanvas/OkButton "));
            // Of heroes 1 to 9, hero 2 is the upgraded one and heroes 7 and 8 were eaten, leaving
            // six draggable cells.
            Assert.Equal(6, screen.Count(line => line.Contains("/HeroUpgradeListCell(Clone)") && line.EndsWith("[button] [drag]")));

            game.Run("click HeroUpgradedPopup(Clone)/UICanvas/OkButton");
            game.Run("click " + Dialog + "BackButton(Clone)");
            HeroUpgradeHelper.GotoHeroUpgradeIfUpgradeUnlocked(new HeroContext(5));
            game.Run("wait 0.5");
            // Now 3 1 2 6, then 4 9: hero 9 (1 star) is the one food hero a 1-star hero evolves with.
            game.Run("drag " + SecondRow + "HeroUpgradeListCell(Clone)#2 " + Slots + "GlobalReceiver");
            // A second food hero finds no shown slot free: hero 4 stays in the collection.
            game.Run("drag " + SecondRow + "HeroUpgradeListCell(Clone) " + Slots + "GlobalReceiver");
            screen = game.Run("screen");
            // The evolve button replaces the power-up button because hero 5 is at its maximum
            // level.
            Assert.Contains(Slots + "InfoController/EvolveButton/EvolveAmountText \"5000\"", screen);
            Assert.Contains(SecondRow + "HeroUpgradeListCell(Clone)/ButtonPanel/HeroImage [image Sprites/Heroes/Icons/4]", screen);

            game.Run("click " + Slots + "InfoController/EvolveButton");
            game.Run("wait 3");
            screen = game.Run("screen");
            // Evolving raises the star value by one and restarts the level at 1.
            Assert.Equal(2, heroes.GetCurrentPlayerHero(5).StarValue);
            Assert.Equal(1, heroes.GetCurrentPlayerHero(5).Level);
            Assert.Null(heroes.GetCurrentPlayerHero(9));
            // Hero 4 never took a slot, so it survives.
            Assert.NotNull(heroes.GetCurrentPlayerHero(4));
            // 23860 − 5000 evolution cost = 18860.
            Assert.Contains(Dialog + "CurrencyBars(Clone)/CurrencyBarSCShort/SoftCurrency/CurrencyAmountText \"18860\"", screen);
            Assert.Contains("HeroEvolvedPopup(Clone)/UICanvas/ValuesContainer/LevelContainer/Values/GainedValueContainer/GainedValue \"5\"", screen);
            // Two big star images stand for the new star value of 2.
            Assert.Equal(2, screen.Count(line => line.Contains("/NextStars/StarComponantBig(Clone)") && line.EndsWith("/Star [image Sprites/MetaLoop/HeroUpgrade/star]")));
            // The log must hold no exceptions and no client-side errors.
            Assert.DoesNotContain(game.Log, line => line.StartsWith("Exception") || line.StartsWith("Error [Client]"));
        }
    }

    [Fact]
    public void APowerUpForecastAddsTheFoodsXpLevelByLevelUpToTheMaximumLevel()
    {
        // Hero 1 is upgraded and hero 2 (1 star, config 1) feeds it. Hero 4 at level 14 with 500
        // XP is the upgrade target of the second half.
        HeroProgressionService progression = Progression(
            new HeroVO { Id = 1, ConfigId = 2, StarValue = 2, Level = 12, Xp = 40 },
            new HeroVO { Id = 2, ConfigId = 1, StarValue = 1, Level = 10 },
            new HeroVO { Id = 3, ConfigId = 4, StarValue = 2, Level = 5 },
            new HeroVO { Id = 4, ConfigId = 2, StarValue = 2, Level = 14, Xp = 500 });
        // A slot index of −1 puts the food hero into the first free slot.
        SignalRegistry<long>.Get<SetUpgradeHeroSignal>().Dispatch(1);
        SignalRegistry<long, int>.Get<AddFoodHeroSignal>().Dispatch(2, -1);

        // 40 + 420 x 1.5 (same world) = 670: level 12 needs 600, 70 left of the 650 of level 13.
        HeroPowerUpForecastVO forecast = progression.GetCurrentPowerUpForecast();
        Assert.Equal(new[] { 13, 70, 650 }, new[] { forecast.Level, forecast.CurrentXp, forecast.RequiredXpToNextLevel });
        // LevelDelta is 1 because the forecast moves from level 12 to 13.
        Assert.Equal(1f, forecast.LevelDelta);
        // One food hero at level 12 costs 320.
        Assert.Equal(320, progression.GetCurrentPowerupCost().Currency.SoftCurrencyAmount);

        // 500 + 630 + 420 (another world) would reach past level 15, the maximum of 2 stars: it stops there.
        SignalRegistry<long>.Get<SetUpgradeHeroSignal>().Dispatch(4);
        // Hero 2 stays in its slot when the upgrade hero changes, so heroes 2 and 3 both feed hero
        // 4.
        SignalRegistry<long, int>.Get<AddFoodHeroSignal>().Dispatch(3, -1);
        forecast = progression.GetCurrentPowerUpForecast();
        // At the maximum level the forecast reports 0 current XP and 0 required XP.
        Assert.Equal(new[] { 15, 0, 0 }, new[] { forecast.Level, forecast.CurrentXp, forecast.RequiredXpToNextLevel });
        // Two food heroes at level 14 cost 340 each.
        Assert.Equal(2 * 340, progression.GetCurrentPowerupCost().Currency.SoftCurrencyAmount);
    }

    [Fact]
    public void AnEvolutionTakesAsManyFoodHeroesAsStarsOfAtLeastThatStarValueAndNoFavouriteOrTeamHero()
    {
        // Hero 1 is at level 15, the maximum for 2 stars, so its upgrade is an evolution. Hero 2
        // has only 1 star, and hero 5 is a favourite.
        HeroProgressionService progression = Progression(
            new HeroVO { Id = 1, ConfigId = 3, StarValue = 2, Level = 15 },
            new HeroVO { Id = 2, ConfigId = 1, StarValue = 1, Level = 1 },
            new HeroVO { Id = 3, ConfigId = 4, StarValue = 2, Level = 1 },
            new HeroVO { Id = 4, ConfigId = 6, StarValue = 2, Level = 1 },
            new HeroVO { Id = 5, ConfigId = 6, StarValue = 3, Level = 1, Favorite = true },
            new HeroVO { Id = 9, ConfigId = 5, StarValue = 3, Level = 1 });
        SignalRegistry<long>.Get<SetUpgradeHeroSignal>().Dispatch(1);
        Assert.True(progression.IsCurrentUpgradeAnEvolution());
        // A hero at its maximum level can't be powered up, only evolved.
        Assert.False(progression.CanPowerupCurrentHero());

        SignalRegistry<long, int>.Get<AddFoodHeroSignal>().Dispatch(3, -1);
        // One food hero isn't enough for a 2-star evolution.
        Assert.False(progression.CanPerformCurrentEvolution());
        SignalRegistry<long, int>.Get<AddFoodHeroSignal>().Dispatch(2, -1);
        // Hero 2 fills slot 1, but with 1 star it is below the star value of 2.
        Assert.False(progression.CanPerformCurrentEvolution());
        // Slot index 1 replaces hero 2 with hero 4, giving two 2-star food heroes, which is
        // enough.
        SignalRegistry<long, int>.Get<AddFoodHeroSignal>().Dispatch(4, 1);
        Assert.True(progression.CanPerformCurrentEvolution());
        Assert.Equal(15000, progression.GetCurrentEvolutionCost().Currency.SoftCurrencyAmount);
        // The forecast raises the star value from 2 to 3.
        Assert.Equal(3, progression.GetCurrentEvolutionForecast().StarValue);

        // Hero 5 is a favourite, hero 9 in a team: neither goes into a slot.
        SignalRegistry<long, int>.Get<AddFoodHeroSignal>().Dispatch(5, -1);
        SignalRegistry<long, int>.Get<AddFoodHeroSignal>().Dispatch(9, -1);
        // Five slots; −1 marks an empty one. Hero 2 was replaced, and heroes 5 and 9 were refused.
        Assert.Equal(new long[] { 3, 4, -1, -1, -1 }, ModelRegistry.Get<HeroProgressionModel>().FoodHeroes);
    }

    [Fact]
    public void TheServerRefusesAnUpgradeWithoutFoodAndChargesNothing()
    {
        // The player has 1000 soft currency and one level-12 hero to compare against after the
        // refusal.
        PlayerRecord player = new PlayerRecord
        {
            Currencies = new Dictionary<string, int> { { "SoftCurrency", 1000 } },
            Heroes = new List<HeroRecord> { new HeroRecord { Id = 1, ConfigId = 2, StarValue = 2, Level = 12 } },
            Teams = new List<TeamRecord>()
        };
        // The request handler reads the balancing data from the default resources directory.
        HeroRequests requests = new HeroRequests(GameBalancing.Load(GameBalancing.DefaultResourcesDirectory));

        using (JsonDocument request = JsonDocument.Parse("{\"heroId\": 1, \"foodHeroIds\": []}"))
        {
            // An empty foodHeroIds array makes Upgrade throw RequestRefusedException.
            Assert.Throws<RequestRefusedException>(() => requests.Upgrade(player, request.RootElement));
        }
        // The refusal leaves both the currency and the hero's level as they were.
        Assert.Equal(1000, player.Currencies["SoftCurrency"]);
        Assert.Equal(12, player.Heroes[0].Level);
    }

    /// <summary>
    /// The progression rules over these heroes, hero 9 in a team, with 20000 soft currency.
    /// </summary>
    private static HeroProgressionService Progression(params HeroVO[] heroes)
    {
        FreshGame.Reset();
        ExternalDependenciesRegistry.Bind<IHeroProgressionConfigurationProvider>(new UnityHeroProgressionConfigurationProvider());
        ExternalDependenciesRegistry.Bind<IHeroConfigurationProvider>(new UnityHeroConfigurationProvider());
        ServiceRegistry.Get<HeroService>().SetHeroes(heroes);
        // Team 1 holds hero 9, which is why AddFoodHeroSignal refuses it as food.
        ServiceRegistry.Get<TeamService>().SetTeams(new[] { new TeamVO { Id = 1, HeroIds = new InternalList<long> { 9 } } });
        ServiceRegistry.Get<ResourceService>().SetResource(ResourceTypes.SoftCurrency, 20000, 0);
        return ServiceRegistry.Get<HeroProgressionService>();
    }
}
