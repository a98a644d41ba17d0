/*
 * Gives the attribute controller a hero's hitpoints, which HeroAttributeHelper reads from the
 * given stats.
 */
using ElroRia.RiftWorlds.MetaLoop.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
	public class HitpointHeroController : BaseHeroAttributesController
	{
		protected override int GetValue(HeroStatsVO stats)
		{
			return HeroAttributeHelper.GetHitpoints(stats);
		}
	}
}
