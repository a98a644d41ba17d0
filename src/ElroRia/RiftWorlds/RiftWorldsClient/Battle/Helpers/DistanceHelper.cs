using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers
{
    /// <summary>
    /// Distances in battle.
    /// </summary>
    public static class DistanceHelper
    {
        /// <summary>
        /// The room between two heroes: the distance of their middles less both their radii.
        /// </summary>
        public static float GetDistanceBetweenEntities(HeroAdapter hero, ITarget target)
        {
            HeroAdapter targetHero = target as HeroAdapter;
            float targetRadius = targetHero != null ? targetHero.AgentRadius : 0f;
            return RVector3.Distance(hero.Position, target.Position) - hero.AgentRadius - targetRadius;
        }
    }
}
