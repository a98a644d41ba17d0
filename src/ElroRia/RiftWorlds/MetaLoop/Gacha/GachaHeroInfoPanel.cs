/*
 * UI panel that fills a stats panel, a skills panel and a description label for one hero. SetHero
 * takes an owned hero and asks the stats service for its stats, while SetFromData builds base
 * stats from a configuration id, star count and level; both then fill the skills and the
 * description from the hero configuration. The child lookups happen in Awake, so either setter
 * must run after it.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Gacha
{
	public class GachaHeroInfoPanel : BaseUI
	{
		private GachaHeroStatsPanel statsPanel;

		private GachaHeroSkillsPanel skillsPanel;

		private BaseLabel descriptionLabel;

		protected override void Awake()
		{
			base.Awake();
			statsPanel = GetUIComponent<GachaHeroStatsPanel>("StatsGroup");
			skillsPanel = GetUIComponent<GachaHeroSkillsPanel>("SkillsGroup");
			descriptionLabel = GetUIComponent<BaseLabel>("Description/DescriptionText");
		}

		public void SetHero(HeroVO hero)
		{
			statsPanel.SetHero(hero.ConfigId, ServiceRegistry.Get<HeroStatsService>().GetHeroStats(hero));
			skillsPanel.SetHero(hero.ConfigId);
			HeroConfigurationVO heroConfiguration = ServiceRegistry.Get<HeroConfigurationService>().GetHeroConfiguration(hero.ConfigId);
			descriptionLabel.SetLabel(heroConfiguration.DescriptionLocaTag);
		}

		public void SetFromData(int configurationId, int level, int stars)
		{
			// Arguments go in as configuration id, stars, then level, not in this method's
			// parameter order.
			HeroStatsVO baseHeroStats = ServiceRegistry.Get<HeroStatsService>().GetBaseHeroStats(configurationId, stars, level);
			statsPanel.SetHero(configurationId, baseHeroStats);
			skillsPanel.SetHero(configurationId);
			HeroConfigurationVO heroConfiguration = ServiceRegistry.Get<HeroConfigurationService>().GetHeroConfiguration(configurationId);
			descriptionLabel.SetLabel(heroConfiguration.DescriptionLocaTag);
		}
	}
}
