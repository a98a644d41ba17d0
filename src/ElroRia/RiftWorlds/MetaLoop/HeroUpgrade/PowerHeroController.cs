/*
 * Gives the attribute controller the hero's ability power, which HeroAttributeHelper computes from
 * the given stats.
 */
using ElroRia.RiftWorlds.MetaLoop.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
    public class PowerHeroController : BaseHeroAttributesController
	{
		protected override int GetValue(HeroStatsVO stats)
		{
			return HeroAttributeHelper.GetAbilityPower(stats);
		}
	}
}
