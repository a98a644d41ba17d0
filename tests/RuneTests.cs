/*
 * Checks the rune system through the running client and through its services. UI tests open a
 * hero's details on the runes tab with an OpenDialogSignal, the same way the team setup does. They
 * then filter, sort, drag, sell, unequip and power up by clicks, and restart on the kept server
 * state to see the changes persist. Service tests first call BindConfiguration to reset the game
 * and bind the Unity configuration providers. They then load heroes and runes built with the Rune
 * helper and ask the rune, stat and sell-cost services for set activation, stats, power-up
 * forecasts and sell prices.
 */
using System.Collections.Generic;
using Com.Elroria.Riftworlds.Protobuf.Data.Runeeffectdata;
using ElroRia.RiftWorlds.Assets.Scripts.Balancing;
using ElroRia.RiftWorlds.Balancing;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using Xunit;

public class RuneTests
{
    /// <summary>
    /// Path prefixes of the hero details dialog: the player's rune inventory, its set list and rune
    /// grid, the hero's rune slots, the active set effect, the two rune popups, and the
    /// confirmation, power-up and message popups.
    /// </summary>
    private const string Canvas = "HeroDetailsDialog(Clone)/UICanvas/";
    private const string Inventory = Canvas + "PanelContainer/TabPanels/PlayerRuneInventoryPanel/";
    private const string Sets = Inventory + "RuneContentContainer/RuneSetListPanel/ScrollRect/Content/";
    private const string Grid = Inventory + "RuneContentContainer/RuneListPanel/RunesGrid/Content/RuneRow(Clone)/";
    private const string Slots = Canvas + "HeroContextContainer/DefaultContextContainer/HeroRuneInventory/";
    private const string SetEffect = Canvas + "HeroContextContainer/DefaultContextContainer/ActiveRuneSetEffects/SetEffectContainer/SetEffectLabel";
    private const string PlayerRune = Canvas + "HeroContextContainer/RuneContextContainer/PlayerInventoryRunePopUp/PopupContainer/";
    private const string HeroRune = Canvas + "HeroContextContainer/RuneContextContainer/HeroInventoryRunePopUp/PopupContainer/";
    private const string Confirmation = "RuneEquipmentConfirmationPopup(Clone)/UICanvas/PopupContainer/";
    private const string PowerUp = "RunePowerUpPopup(Clone)/UICanvas/Background/";
    private const string MessageBox = "MessageBoxPopup(Clone)/UICanvas/Background/";

    [Fact]
    public void TheHerosSlotsAndThePlayersRunesFilterSortEquipSellAndUnequipAndKeepAfterARestart()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            // Brynn wears a Guardian square; the player holds 3 more Guardian runes, one a hexagon.
            string[] screen = OpenRunes(game, 2);
            // Slot numbers follow shape minus one, so EquipRuneButton2 holds Brynn's square and
            // EquipRuneButton5 takes a hexagon.
            Assert.Contains(Slots + "EquipRuneButton2/RuneStarLevelComponent/StarsImage [image Sprites/Heroes/Stars/1]", screen);
            Assert.Contains(Sets + "RuneSetCell(Clone)#2/NameText \"Guardian\"", screen);
            Assert.Contains(Sets + "RuneSetCell(Clone)#2/CountText \"3\"", screen);
            game.Run("click " + Inventory + "RuneSortPanel/ShapeButton");
            // The shape filter's first cell counts the player's 2 circles.
            Assert.Contains(Inventory + "RuneContentContainer/RuneShapeListPanel/ScrollRect/Content/RuneShapeCell(Clone)/CountText \"2\"", game.Run("screen"));

            // Two Guardian runes are new: the circles seen, the hexagon is left; the Guardian set seen, none.
            Assert.Equal(2, NewRunes());
            game.Run("click " + Inventory + "RuneContentContainer/RuneShapeListPanel/ScrollRect/Content/RuneShapeCell(Clone)");
            game.Run("wait 0.2");
            // Viewing the circle list clears one of the two new-rune marks.
            Assert.Equal(1, NewRunes());
            game.Run("click " + Inventory + "RuneSortPanel/AllButton");
            game.Run("click " + Inventory + "RuneSortPanel/Content/SortingButtonDirection");
            Assert.Contains(Grid + "RuneCell(Clone)/RuneStarLevelComponent/RuneComponent/IconSetImage [image Sprites/Runes/Sets/2]", game.Run("screen"));

            // Runes now sort by shape from the last: the Guardian hexagon, square and circle.
            game.Run("click " + Inventory + "RuneSortPanel/SetButton");
            game.Run("click " + Sets + "RuneSetCell(Clone)#2");
            game.Run("wait 0.2");
            // Viewing the Guardian set clears the last new-rune mark.
            Assert.Equal(0, NewRunes());
            // Dragging the first grid cell onto slot 5 equips the Guardian hexagon after the
            // confirmation.
            game.Run("drag " + Grid + "RuneCell(Clone) " + Slots + "EquipRuneButton5");
            game.Run("wait 1");
            game.Run("click " + Confirmation + "YesButton");
            game.Run("wait 1");
            screen = game.Run("screen");
            Assert.Contains(Slots + "EquipRuneButton5/RuneStarLevelComponent/LevelText \"+3\"", screen);
            // With the hexagon beside the worn Guardian square, the Guardian set becomes active.
            Assert.Contains(SetEffect + " \"Guardian: Defense +20\"", screen);
            Assert.Contains(HeroRune + "RuneInfoPanel/RuneNameText \"Guardian Hexagon +3\"", screen);

            // The sell price is the set's base value times the shape's, the stars' and the level's factors.
            game.Run("click " + Grid + "RuneCell(Clone)");
            game.Run("click " + PlayerRune + "ButtonBar/SellButton");
            game.Run("wait 1");
            // The confirmation quotes the sell price before anything is sold.
            Assert.Contains(Confirmation + "ConfirmationText \"Sell this rune for 1080 gold?\"", game.Run("screen"));
            game.Run("click " + Confirmation + "YesButton");
            game.Run("click " + Slots + "EquipRuneButton2");
            game.Run("click " + HeroRune + "ButtonBar/UnequipButton");
            game.Run("wait 1");
            // After the unequip, Brynn's square slot no longer shows the rune.
            Assert.DoesNotContain(Slots + "EquipRuneButton2/RuneStarLevelComponent/StarsImage [image Sprites/Heroes/Stars/1]", game.Run("screen"));
            Assert.DoesNotContain(game.Log, line => line.StartsWith("Exception"));
        }
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice, keepServerState: true))
        {
            string[] screen = OpenRunes(game, 2);
            Assert.Contains(Slots + "EquipRuneButton5/RuneStarLevelComponent/LevelText \"+3\"", screen);
            Assert.DoesNotContain(Slots + "EquipRuneButton2/RuneStarLevelComponent/StarsImage [image Sprites/Heroes/Stars/1]", screen);
            // 3 Guardian runes − the equipped hexagon − the sold rune + the unequipped square = 2.
            Assert.Contains(Sets + "RuneSetCell(Clone)#2/CountText \"2\"", screen);
            Assert.Equal(0, NewRunes());
            // The player starts with 24500 gold. The 1080 from the sale is kept after the restart.
            Assert.Equal(24500 + 1080, Amount(ResourceTypes.SoftCurrency));
            // The 10 gems are the price of taking Brynn's square off.
            Assert.Equal(820 - 10, Amount(ResourceTypes.HardCurrency));
            game.Run("click " + Canvas + "PanelContainer/TabButtons/HeroTab");
            // The Defense line shows the base value and the bonus from the worn runes separately.
            Assert.Contains(Canvas + "PanelContainer/TabPanels/HeroDetailsPanel/BottomStatsContainer/Column2Container/Defense/DefenseText \"Defense <color=#FFFFFFFF>54</color><color=#50CE60> +9</color>\"", game.Run("screen"));
        }
    }

    [Fact]
    public void APowerUpForGoldSucceedsByItsChanceAndAGuaranteedOneForGemsAddsTheForecastEffect()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            // The Fury circle powers up from +0 with a chance of 1; the Vitality pentagon reaches +3, a new effect.
            OpenRunes(game, 2);
            game.Run("click " + Sets + "RuneSetCell(Clone)");
            game.Run("click " + Grid + "RuneCell(Clone)");
            game.Run("click " + PlayerRune + "ButtonBar/PowerUpButton");
            game.Run("wait 1");
            // A gold power-up of the +0 Fury circle costs 100.
            Assert.Contains(PowerUp + "SCButtonContainer/SCPowerupButton/SCCostText \"100\"", game.Run("screen"));
            game.Run("click " + PowerUp + "SCButtonContainer/SCPowerupButton");
            // The six-second wait lets the power-up finish before the new level is read.
            game.Run("wait 6");
            Assert.Contains(PowerUp + "RuneNameText \"Fury Circle +1\"", game.Run("screen"));
            Assert.Equal(24500 - 100, Amount(ResourceTypes.SoftCurrency));
            game.Run("click " + PowerUp + "CloseButton");

            game.Run("click " + Inventory + "RuneSortPanel/SetButton");
            game.Run("click " + Sets + "RuneSetCell(Clone)#3");
            game.Run("click " + Grid + "RuneCell(Clone)");
            game.Run("click " + PlayerRune + "ButtonBar/PowerUpButton");
            game.Run("wait 1");
            // The forecast announces the new effect because the pentagon's next level brings one.
            Assert.Contains(PowerUp + "EffectDisplayContainer/ForecastText \"The rune gains a new effect.\"", game.Run("screen"));
            // The gem button buys a power-up that always succeeds, for 20 gems.
            game.Run("click " + PowerUp + "HCButtonContainer/HCPowerupButton");
            game.Run("wait 3");
            string[] screen = game.Run("screen");
            Assert.Contains(PowerUp + "RuneNameText \"Vitality Pentagon +3\"", screen);
            Assert.Contains(PowerUp + "MaxlevelText \"Maximum level\"", screen);
            Assert.Contains(PlayerRune + "RuneInfoPanel/SecondaryEffects/SecondaryEffect1 \"Resistance +3\"", screen);
            // The rune's popup behind reads the rune as it is now: at its maximum, it offers no power-up.
            Assert.Contains(PlayerRune + "ButtonBar/MaxlevelText \"Maximum level\"", screen);
            Assert.DoesNotContain(screen, line => line.StartsWith(PlayerRune + "ButtonBar/PowerUpButton"));
            Assert.Equal(820 - 20, Amount(ResourceTypes.HardCurrency));
        }
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice, keepServerState: true))
        {
            OpenRunes(game, 2);
            game.Run("click " + Sets + "RuneSetCell(Clone)");
            // After the restart, the Fury circle is still at +1 on the server.
            Assert.Contains(Grid + "RuneCell(Clone)/RuneStarLevelComponent/LevelText \"+1\"", game.Run("screen"));
        }
    }

    [Fact]
    public void AnUnequipOrPowerUpThePlayerCannotPayShowsTheNotEnoughCurrencyMessageAndChangesNothing()
    {
        using (StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            // Cael's four-star circle costs 1000 gems to take off; the four-star Guardian circle's guaranteed power-up 1100.
            OpenRunes(game, 3);
            // Slot 0 holds Cael's four-star circle.
            game.Run("click " + Slots + "EquipRuneButton0");
            game.Run("click " + HeroRune + "ButtonBar/UnequipButton");
            game.Run("wait 1");
            string[] screen = game.Run("screen");
            Assert.Contains(MessageBox + "MainPanel/MessageText \"You can't afford this yet. Get more in the shop?\"", screen);
            // The refused unequip leaves the +3 circle in its slot.
            Assert.Contains(Slots + "EquipRuneButton0/RuneStarLevelComponent/LevelText \"+3\"", screen);
            game.Run("click " + MessageBox + "NoButton");

            game.Run("click " + Sets + "RuneSetCell(Clone)#2");
            game.Run("click " + Grid + "RuneCell(Clone)");
            game.Run("click " + PlayerRune + "ButtonBar/PowerUpButton");
            game.Run("wait 1");
            game.Run("click " + PowerUp + "HCButtonContainer/HCPowerupButton");
            game.Run("wait 1");
            screen = game.Run("screen");
            Assert.Contains(MessageBox + "MainPanel/MessageText \"You can't afford this yet. Get more in the shop?\"", screen);
            // The refused power-up leaves the rune at +4, and the gems stay at 820.
            Assert.Contains(PowerUp + "RuneNameText \"Guardian Circle +4\"", screen);
            Assert.Equal(820, Amount(ResourceTypes.HardCurrency));
        }
    }

    [Fact]
    public void ASetActivatesAtItsRequiredRunesAndTheWornRunesEffectsRaiseTheHerosStats()
    {
        BindConfiguration();
        // A level-12, two-star hero with id 2, who wears the runes below whose HeroId is 2.
        HeroVO hero = new HeroVO { Id = 2, ConfigId = 2, StarValue = 2, Level = 12 };
        ServiceRegistry.Get<HeroService>().SetHeroes(new List<HeroVO> { hero });
        // Hero 2 wears two Guardian runes (set 2), one of set 1 and one of set 3. Rune 5 has
        // HeroId −1 and is not worn.
        ServiceRegistry.Get<RuneService>().SetRunes(new List<RuneVO>
        {
            Rune(1, 3, 2, RuneEffects.DEFENSE, 5, 2),
            Rune(2, 6, 2, RuneEffects.DEFENSE, 9, 2),
            Rune(3, 1, 1, RuneEffects.ATTACK_DAMAGE_PERCENT, 10, 2),
            Rune(4, 2, 3, RuneEffects.HIT_POINTS, 50, 2),
            Rune(5, 4, 1, RuneEffects.ATTACK_DAMAGE, 7, -1)
        });

        // Only set 2 has two worn runes, which is enough to activate it. Set 1 has a single worn
        // rune and stays inactive.
        Assert.Equal(new[] { 2 }, ServiceRegistry.Get<RuneService>().GetActiveEquipedRunesSets(hero));
        // Shape 4's slot stays empty because the only shape-4 rune is not worn.
        Assert.Null(hero.EquippedRunes[3]);
        HeroStatsVO baseStats = ServiceRegistry.Get<HeroStatsService>().GetBaseHeroStats(hero);
        HeroStatsVO stats = ServiceRegistry.Get<HeroStatsService>().GetHeroStats(hero);
        // Defense gains the flat 5 and 9 from the two Guardian runes plus the set's 20. Attack
        // gains 10 percent, and hit points the flat 50. Values are compared to 3 decimal places.
        Assert.Equal(baseStats.Defense + 5 + 9 + 20, stats.Defense, 3);
        Assert.Equal(baseStats.AttackDamage * 1.1f, stats.AttackDamage, 3);
        Assert.Equal(baseStats.HitPoints + 50, stats.HitPoints, 3);
    }

    [Fact]
    public void ThePowerUpForecastRaisesThePrimaryEffectAndEveryThirdLevelAddsAMissingSecondaryOrRaisesTheFirst()
    {
        BindConfiguration();
        RuneService runes = ServiceRegistry.Get<RuneService>();
        RuneVO rune = Rune(1, 5, 3, RuneEffects.HIT_POINTS, 40, -1);
        rune.Stars = 1;

        // From its starting level, the HIT_POINTS 40 rune is forecast at level 1 with 80, and no
        // secondary effect is added.
        RuneUpgradeForecastVO forecast = runes.GetRunePowerUpForecast(rune);
        Assert.Equal(new object[] { 1, 80f, RuneUpgradeForecastSecondaryEffect._NULL, 0 },
            new object[] { forecast.Rune.Level, forecast.Rune.PrimaryEffect.EffectValue, forecast.SecondaryEffect, forecast.Rune.SecondaryEffects.Count });

        rune.Level = 2;
        rune.SecondaryEffects.Add(new RuneEffectVO { EffectType = RuneEffects.RESISTANCE, EffectValue = 3 });
        forecast = runes.GetRunePowerUpForecast(rune);
        // At level 2 with one secondary effect, the next level adds a new secondary,
        // CRITICAL_CHANCE, after RESISTANCE.
        Assert.Equal(RuneUpgradeForecastSecondaryEffect.NEW_SECONDARY, forecast.SecondaryEffect);
        Assert.Equal(RuneEffects.CRITICAL_CHANCE, forecast.Rune.SecondaryEffects[1].EffectType);

        foreach (RuneEffects effect in new[] { RuneEffects.CRITICAL_CHANCE, RuneEffects.HIT_POINTS_PERCENT, RuneEffects.ATTACK_DAMAGE_PERCENT })
        {
            rune.SecondaryEffects.Add(new RuneEffectVO { EffectType = effect, EffectValue = 2 });
        }
        forecast = runes.GetRunePowerUpForecast(rune);
        // With four secondary effects there is no room for a new one, so the first one is raised
        // instead, from 3 to 6.
        Assert.Equal(RuneUpgradeForecastSecondaryEffect.UPDATE_EXISTING, forecast.SecondaryEffect);
        Assert.Equal(6f, forecast.Rune.SecondaryEffects[0].EffectValue);
        // The forecast leaves the rune it was given unchanged: its first secondary is still 3.
        Assert.Equal(3f, rune.SecondaryEffects[0].EffectValue);
    }

    [Fact]
    public void ARuneSellsForItsSetsBaseValueTimesItsShapeStarAndLevelFactors()
    {
        BindConfiguration();
        RuneVO rune = Rune(1, 6, 4, RuneEffects.DEFENSE, 5, -1);
        rune.Stars = 4;
        rune.Level = 5;

        // Set 4's base of 200, times 2 for shape 6, 8 for four stars and 3 for level 5, gives 9600
        // gold.
        Assert.Equal(200 * 2 * 8 * 3, ServiceRegistry.Get<RunesConfigurationService>().GetRuneSellCost(rune).Currency.SoftCurrencyAmount);
    }

    /// <summary>
    /// Opens the runes of a hero of the seasoned player's first team, as the team setup does.
    /// </summary>
    private static string[] OpenRunes(StartedGame game, long heroId)
    {
        // The list { 1, 2, 3, 4 } is passed as the hero ids of the seasoned player's first team.
        HeroContext context = new HeroContext(heroId, new long[] { 1, 2, 3, 4 }.ToReadOnly(), HeroDetailsState.Runes);
        SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.Quests_HeroDetails, context);
        game.Run("wait 1");
        return game.Run("screen");
    }

    /// <summary>
    /// The rune badge's count: the player's runes not seen yet.
    /// </summary>
    private static int NewRunes()
    {
        return ServiceRegistry.Get<NotificationTagService>().GetValueForTag(Tags.BattleLoop_EquipRune);
    }

    private static int Amount(ResourceTypes type)
    {
        return ServiceRegistry.Get<ResourceService>().GetResourceByType(type).Amount;
    }

    private static RuneVO Rune(int id, int shape, int set, RuneEffects effect, float value, long heroId)
    {
        // Each rune starts with one star. HeroId −1 marks a rune the player holds but no hero
        // wears.
        return new RuneVO { RuneId = id, Type = shape, SetId = set, Stars = 1, PrimaryEffect = new RuneEffectVO { EffectType = effect, EffectValue = value }, HeroId = heroId };
    }

    private static void BindConfiguration()
    {
        // The reset comes first, so the bindings below land in fresh registries that the services
        // read their configuration from.
        FreshGame.Reset();
        ExternalDependenciesRegistry.Bind<IHeroConfigurationProvider>(new UnityHeroConfigurationProvider());
        ExternalDependenciesRegistry.Bind<IHeroProgressionConfigurationProvider>(new UnityHeroProgressionConfigurationProvider());
        ExternalDependenciesRegistry.Bind<IRuneSetConfigurationProvider>(new UnityRuneSetConfigurationProvider());
        ExternalDependenciesRegistry.Bind<IRuneUpgradeConfigurationProvider>(new UnityRuneUpgradeConfigurationProvider());
        ExternalDependenciesRegistry.Bind<IRuneSellCostsSetConfigurationProvider>(new UnityRuneSellCostsSetConfigurationProvider());
        ExternalDependenciesRegistry.Bind<IRuneSellCostsPositionFactorConfigurationProvider>(new UnityRuneSellCostsPositionFactorConfigurationProvider());
        ExternalDependenciesRegistry.Bind<IRuneSellCostsStarGradeFactorConfigurationProvider>(new UnityRuneSellCostsStarGradeFactorConfigurationProvider());
        ExternalDependenciesRegistry.Bind<IRuneSellCostsStatusFactorConfigurationProvider>(new UnityRuneSellCostsStatusFactorConfigurationProvider());
    }
}
