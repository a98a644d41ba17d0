/*
 * Shows a hero's damage per attack by supplying HeroAttributeHelper.GetDamagePerAttack as the
 * value that the base class compares and labels.
 */
using ElroRia.RiftWorlds.MetaLoop.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
    public class AttackHeroController : BaseHeroAttributesController
    {
        protected override int GetValue(HeroStatsVO stats)
        {
            return HeroAttributeHelper.GetDamagePerAttack(stats);
        }
    }
}
