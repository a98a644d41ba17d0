/*
 * Gives the attribute controller the hero's level, read straight from the given stats.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
    public class LevelHeroController : BaseHeroAttributesController
	{
        protected override int GetValue(HeroStatsVO stats)
        {
            return stats.Level;
        }
    }
}
