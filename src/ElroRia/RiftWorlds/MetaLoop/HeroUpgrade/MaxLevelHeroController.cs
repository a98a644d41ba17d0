/*
 * Gives the attribute controller the hero's maximum level. It looks this up in the progression
 * configuration by the stats' star value, fetching the provider from the external dependencies
 * registry on each call.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
	public class MaxLevelHeroController : BaseHeroAttributesController
	{
		protected override int GetValue(HeroStatsVO stats)
		{
			IHeroProgressionConfigurationProvider heroProgressionConfiguration = ExternalDependenciesRegistry.Get<IHeroProgressionConfigurationProvider>();
			int maxLevel = heroProgressionConfiguration.GetMaximumLevel(stats.Star);
			return maxLevel;    
		}
	}
}
