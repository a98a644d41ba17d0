/*
 * Drives the two stat entries shown for a hero evolution: hero stars and level. SetCurrentData
 * must run first. It gives each entry its index as id and passes it the base stats for the hero's
 * current star value at the given level. SetForecast then computes base stats for the forecast
 * star value and level and gives them to each entry as gained stats, with a 0.4 s counter that
 * starts at zero.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.VOs;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
    public class EvolutionInfoController : BaseUI
    {
        IList<BaseHeroStats> controllers;

        protected override void Awake()
        {
            base.Awake();

            controllers = new List<BaseHeroStats>();
            // The list order sets the ids: HeroStarsContainer gets 0 and LevelContainer gets 1,
            // and these are the ids reported when each gain animation finishes.
            controllers.Add(GetUIComponent<BaseHeroStats>("HeroStarsContainer"));
            controllers.Add(GetUIComponent<BaseHeroStats>("LevelContainer"));
        }

        public void SetForecast(HeroEvolutionForecastVO forecast)
        {
            var heroService = ServiceRegistry.Get<HeroService>();
            var heroStatsService = ServiceRegistry.Get<HeroStatsService>();
            HeroVO heroVO = heroService.GetCurrentPlayerHero(forecast.HeroId);
            HeroStatsVO heroStats = heroStatsService.GetBaseHeroStats(heroVO.ConfigId, forecast.StarValue,
                forecast.Level);
            for (int i = 0; i < controllers.Count; i++)
            {
                // The counter's duration and start value are set before the gained stats, so they
                // are already in place when the gained value is labelled.
                controllers[i].SetDurationAndStartValue(0.4f, false);
                controllers[i].SetGainedStats(heroStats);
            }
        }

        public void SetCurrentData(HeroEvolutionForecastVO currentData)
        {
            var heroService = ServiceRegistry.Get<HeroService>();
            var heroStatsService = ServiceRegistry.Get<HeroStatsService>();
            HeroVO heroVO = heroService.GetCurrentPlayerHero(currentData.HeroId);
            // The star value comes from the hero itself, while the level comes from currentData.
            HeroStatsVO heroStats = heroStatsService.GetBaseHeroStats(heroVO.ConfigId, heroVO.StarValue,
                currentData.Level);
            for (int i = 0; i < controllers.Count; i++)
            {
                controllers[i].Initialize(i);
                controllers[i].SetPreviousStats(heroStats);
            }
        }
    }
}
