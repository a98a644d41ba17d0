/*
 * Drives a power-up panel's XP bar and six attribute rows, first showing the hero's current state
 * and then a forecast after feeding. Awake gathers the rows in a fixed order, and SetCurrentData
 * passes each row its list index through Initialize. SetCurrentData then sets every row's previous
 * stats to the hero's base stats and fills the bar with the current XP fraction. SetForecast adds
 * the forecast level gain to that fraction and hands each row the base stats at the forecast
 * level, to be shown over the change duration. Because Initialize is only called in
 * SetCurrentData, it should run before SetForecast.
 */
using System.Collections.Generic;
using System.Text;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
	public class PowerUpInfoController : BaseUI
	{
		private const float ChangeDuration = 0.25f;
		private FillBarController xpBar;
		private BaseLabel xpPercent;
		private IList<BaseHeroAttributesController> controllers;

		protected override void Awake()
		{
			base.Awake();

			controllers = new List<BaseHeroAttributesController>();
			xpBar = GetUIComponent<FillBarController>("XpComponent/XpImage/FillImage");
			xpPercent = GetUIComponent<BaseLabel>("XpComponent/XpPercent");

			controllers.Add(GetUIComponent<BaseHeroAttributesController>("LevelContainer"));
			controllers.Add(GetUIComponent<BaseHeroAttributesController>("PowerContainer"));
			controllers.Add(GetUIComponent<BaseHeroAttributesController>("DefContainer"));
			controllers.Add(GetUIComponent<BaseHeroAttributesController>("ResContainer"));
			controllers.Add(GetUIComponent<BaseHeroAttributesController>("AttackContainer"));
			controllers.Add(GetUIComponent<BaseHeroAttributesController>("HPContainer"));
		}

		private void SetXpProgress(float barProgress, float percentValue)
		{
			var sb = new StringBuilder();
			// The percentage is shown with one decimal, so 25 becomes "25.0%".
			sb.AppendFormat("{0:F1}%", percentValue);
			xpPercent.SetLabel(sb.ToString());

			xpBar.SetFillPercental(barProgress);
		}


		public void SetCurrentData(HeroPowerUpForecastVO heroPowerUpForecast)
		{
			HeroVO heroVO = ServiceRegistry.Get<HeroService>().GetCurrentPlayerHero(heroPowerUpForecast.HeroId);
			HeroStatsVO baseHeroStatsVO = ServiceRegistry.Get<HeroStatsService>().GetBaseHeroStats(heroVO);

			for (int i = 0; i < controllers.Count; i++)
			{
				controllers[i].Initialize(i);
				controllers[i].SetPreviousStats(baseHeroStatsVO);
			}


			// A required XP of zero gives a progress of 0, which avoids dividing by zero. For
			// example, 30 of 120 XP gives 0.25: the bar is a quarter full and the label reads
			// "25.0%".
			float overallProgress = heroPowerUpForecast.RequiredXpToNextLevel > 0 ? heroPowerUpForecast.CurrentXp/(float) heroPowerUpForecast.RequiredXpToNextLevel : 0;
			SetXpProgress(overallProgress, 100 * overallProgress);
		}

		public void SetForecast(HeroPowerUpForecastVO heroPowerUpForecast)
		{
			HeroVO heroVO = ServiceRegistry.Get<HeroService>().GetCurrentPlayerHero(heroPowerUpForecast.HeroId);

			float deltaLevelProgress = heroPowerUpForecast.LevelDelta;
			float currentLevelProcess = heroPowerUpForecast.RequiredXpToNextLevel > 0 ? heroPowerUpForecast.CurrentXp/(float) heroPowerUpForecast.RequiredXpToNextLevel : 0;

			// Whole levels gained are added to the fraction of the current level. For example,
			// LevelDelta 2 with 60 of 120 XP gives 2.5.
			float overallProgress = deltaLevelProgress + currentLevelProcess;

			// The bar is capped at full while the label keeps the uncapped value, so 2.5 gives a
			// full bar and "250.0%".
			float barProgress = Mathf.Min(1, overallProgress);
			SetXpProgress(barProgress, 100 * overallProgress);

            // Stats are looked up by config id, star value and the forecast level, not by the
            // hero's current level.
            HeroStatsVO gainedStats = ServiceRegistry.Get<HeroStatsService>().GetBaseHeroStats(heroVO.ConfigId, heroVO.StarValue, heroPowerUpForecast.Level);

			for (int i = 0; i < controllers.Count; i++)
			{
				controllers[i].SetDurationAndStartValue(ChangeDuration, true);
                controllers[i].SetGainedStats(gainedStats);
            }
		}
	}
}
