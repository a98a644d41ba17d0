/*
 * Shows a hero's defence by supplying HeroAttributeHelper.GetDefense as the value that the base
 * class compares and labels.
 */
using ElroRia.RiftWorlds.MetaLoop.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
    public class DefenseHeroController : BaseHeroAttributesController
    {
        protected override int GetValue(HeroStatsVO stats)
        {
            return HeroAttributeHelper.GetDefense(stats);
        }
    }
}
