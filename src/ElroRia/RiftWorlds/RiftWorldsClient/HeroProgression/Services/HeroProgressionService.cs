using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Services
{
    /// <summary>
    /// The upgrade screen's rules. A hero below its star value's maximum level powers up: each food hero
    /// gives the XP the progression gives for the food's star value and level, half as much again when it
    /// comes from the hero's world, and costs the power-up cost of the hero's star value and level in soft
    /// currency. A hero at that maximum evolves to the next star value, at level 1, with as many food
    /// heroes as it has stars, each of at least its star value, for the evolution cost. Favourites and
    /// heroes in a team are not food. It keeps HeroProgressionModel from its signals from its creation on
    /// and sends the upgrade to the server, then opens the popup of its result.
    /// </summary>
    public class HeroProgressionService
    {
        public const float SameWorldXpFactor = 1.5f;

        public HeroProgressionService()
        {
            SignalRegistry<long>.Get<SetUpgradeHeroSignal>().AddListener(SetUpgradeHero);
            SignalRegistry<long, int>.Get<AddFoodHeroSignal>().AddListener(AddFoodHero);
            SignalRegistry<long>.Get<RemoveFoodHeroSignal>().AddListener(RemoveFoodHero);
            SignalRegistry.Get<ClearFoodHeroesSignal>().AddListener(ClearFoodHeroes);
            SignalRegistry.Get<PerformHeroUpgradeSignal>().AddListener(PerformUpgrade);
        }

        public bool IsCurrentHeroAtMaximum()
        {
            HeroVO hero = CurrentHero;
            return IsAtMaxLevel(hero) && hero.StarValue >= Progression.GetMaxHeroStarLevel();
        }

        public bool IsCurrentUpgradeAnEvolution()
        {
            HeroVO hero = CurrentHero;
            return IsAtMaxLevel(hero) && hero.StarValue < Progression.GetMaxHeroStarLevel();
        }

        public bool CanEvolveCurrentHero()
        {
            return IsCurrentUpgradeAnEvolution();
        }

        public bool CanPowerupCurrentHero()
        {
            return !IsAtMaxLevel(CurrentHero);
        }

        public bool CanPerformCurrentEvolution()
        {
            HeroVO hero = CurrentHero;
            List<HeroVO> food = FoodHeroes();
            return CanEvolveCurrentHero() && food.Count == hero.StarValue
                && food.TrueForAll(f => f.StarValue >= hero.StarValue)
                && ServiceRegistry.Get<ShopService>().CanCurrentPlayerAffordPurchase(GetCurrentEvolutionCost());
        }

        public bool CanPerformCurrentPowerup()
        {
            return CanPowerupCurrentHero() && FoodHeroes().Count > 0
                && ServiceRegistry.Get<ShopService>().CanCurrentPlayerAffordPurchase(GetCurrentPowerupCost());
        }

        public CostVO GetCurrentEvolutionCost()
        {
            return Progression.GetEvolutionCost(CurrentHero.StarValue + 1);
        }

        public CostVO GetCurrentPowerupCost()
        {
            HeroVO hero = CurrentHero;
            int softCurrency = FoodHeroes().Count * Progression.GetPowerUpXpCost(hero.StarValue, hero.Level);
            return new CostVO { Currency = new CurrencyVO(0, softCurrency) };
        }

        public HeroEvolutionForecastVO GetCurrentEvolutionForecast()
        {
            HeroVO hero = CurrentHero;
            return new HeroEvolutionForecastVO { HeroId = hero.Id, StarValue = hero.StarValue + 1, Level = 1 };
        }

        /// <summary>
        /// Adds the food's XP level by level up to the star value's maximum level.
        /// </summary>
        public HeroPowerUpForecastVO GetCurrentPowerUpForecast()
        {
            HeroVO hero = CurrentHero;
            int maxLevel = Progression.GetMaximumLevel(hero.StarValue);
            int level = hero.Level;
            int xp = hero.Xp;
            foreach (HeroVO food in FoodHeroes())
            {
                xp += GetFoodXp(hero, food);
            }
            while (level < maxLevel && xp >= Progression.GetRequiredXp(hero.StarValue, level))
            {
                xp -= Progression.GetRequiredXp(hero.StarValue, level);
                level++;
            }
            if (level >= maxLevel)
            {
                xp = 0;
            }

            int required = level < maxLevel ? Progression.GetRequiredXp(hero.StarValue, level) : 0;
            return new HeroPowerUpForecastVO
            {
                HeroId = hero.Id,
                Level = level,
                CurrentXp = xp,
                RequiredXpToNextLevel = required,
                LevelDelta = level - hero.Level
            };
        }

        public bool CanUseHeroAsFood(long heroId)
        {
            HeroVO hero = ServiceRegistry.Get<HeroService>().GetCurrentPlayerHero(heroId);
            return heroId != Model.HeroToUpgrade && !hero.Favorite && ServiceRegistry.Get<HeroService>().GetHeroTeamId(heroId) == -1;
        }

        public bool IsHeroFromSameWorld(int configId)
        {
            HeroConfigurationService configurations = ServiceRegistry.Get<HeroConfigurationService>();
            return configurations.GetHeroConfiguration(configId).Balancing.World == configurations.GetHeroConfiguration(CurrentHero.ConfigId).Balancing.World;
        }

        private int GetFoodXp(HeroVO hero, HeroVO food)
        {
            int xp = Progression.GetPowerUpXpGain(food.StarValue, food.Level);
            return IsHeroFromSameWorld(food.ConfigId) ? (int)(xp * SameWorldXpFactor) : xp;
        }

        private bool IsAtMaxLevel(HeroVO hero)
        {
            return hero.Level >= Progression.GetMaximumLevel(hero.StarValue);
        }

        private List<HeroVO> FoodHeroes()
        {
            List<HeroVO> food = new List<HeroVO>();
            foreach (long heroId in Model.FoodHeroes)
            {
                if (heroId != -1)
                {
                    food.Add(ServiceRegistry.Get<HeroService>().GetCurrentPlayerHero(heroId));
                }
            }
            return food;
        }

        private void SetUpgradeHero(long heroId)
        {
            Model.HeroToUpgrade = heroId;
            RemoveFoodHero(heroId);
            StateChanged();
        }

        /// <summary>
        /// Puts the hero into the slot (the first free one for -1), out of any other slot. An evolution
        /// shows as many slots as the hero has stars and takes food into those alone.
        /// </summary>
        private void AddFoodHero(long heroId, int slot)
        {
            long[] food = Model.FoodHeroes;
            int slots = IsCurrentUpgradeAnEvolution() ? CurrentHero.StarValue : food.Length;
            if (slot < 0)
            {
                slot = System.Array.IndexOf(food, -1L, 0, slots);
            }
            if (slot < 0 || slot >= slots || !CanUseHeroAsFood(heroId))
            {
                return;
            }
            RemoveFood(heroId);
            food[slot] = heroId;
            StateChanged();
        }

        private void RemoveFoodHero(long heroId)
        {
            RemoveFood(heroId);
            StateChanged();
        }

        private void ClearFoodHeroes()
        {
            Model.ClearFood();
            StateChanged();
        }

        private void RemoveFood(long heroId)
        {
            long[] food = Model.FoodHeroes;
            for (int i = 0; i < food.Length; i++)
            {
                if (food[i] == heroId)
                {
                    food[i] = -1;
                }
            }
        }

        /// <summary>
        /// Sends the hero and its food; the server's answer holds the upgraded hero, the food heroes it
        /// took and the player's soft currency.
        /// </summary>
        private void PerformUpgrade()
        {
            long heroId = Model.HeroToUpgrade;
            List<long> food = FoodHeroes().ConvertAll(hero => hero.Id);
            Dictionary<string, object> request = new Dictionary<string, object> { { "heroId", heroId }, { "foodHeroIds", food } };
            ServiceRegistry.Get<RiftWorldsClientService>().Request("heroUpgrade", request, answer =>
            {
                HeroService heroes = ServiceRegistry.Get<HeroService>();
                HeroStatsService stats = ServiceRegistry.Get<HeroStatsService>();
                HeroVO before = heroes.GetCurrentPlayerHero(heroId);
                HeroStatsVO previousStats = stats.GetBaseHeroStats(before);
                HeroVO after = RiftWorldsClientService.Read<HeroVO>(answer.GetProperty("hero"));
                heroes.UpdateHero(after);
                heroes.RemoveHeroes(RiftWorldsClientService.Read<List<long>>(answer.GetProperty("removedHeroIds")));
                ServiceRegistry.Get<RiftWorldsClientService>().ReadCurrencies(answer.GetProperty("currencies"));
                Model.ClearFood();
                SignalRegistry.Get<HeroUpgradedSignal>().Dispatch();
                StateChanged();
                PopupNames result = after.StarValue > before.StarValue ? PopupNames.HeroEvolved : PopupNames.HeroUpgraded;
                SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(result, new HeroStatsContext(after.ConfigId, previousStats, stats.GetBaseHeroStats(after)));
            });
        }

        private static void StateChanged()
        {
            SignalRegistry.Get<HeroUpgradeStateChangedSignal>().Dispatch();
        }

        private static HeroProgressionModel Model
        {
            get { return ModelRegistry.Get<HeroProgressionModel>(); }
        }

        private static HeroVO CurrentHero
        {
            get { return ServiceRegistry.Get<HeroService>().GetCurrentPlayerHero(Model.HeroToUpgrade); }
        }

        private static IHeroProgressionConfigurationProvider Progression
        {
            get { return ExternalDependenciesRegistry.Get<IHeroProgressionConfigurationProvider>(); }
        }
    }
}
