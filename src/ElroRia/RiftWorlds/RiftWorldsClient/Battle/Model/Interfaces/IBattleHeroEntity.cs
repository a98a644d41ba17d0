/*
 * Exposes a battle hero's state read-only; ITarget extends it, so attacks, heals and skills reach
 * these members through their target.
 */
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Entities;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces
{
    /// <summary>
    /// A hero in battle as the battle's lists and bars see it.
    /// </summary>
    public interface IBattleHeroEntity
    {
        /// <summary>
        /// HeroSpawnService looks the target hero up by this id when an attack is built.
        /// </summary>
        int InGameId { get; }

        int ConfigurationId { get; }

        Teams Team { get; }

        /// <summary>
        /// DistanceHelper measures from this point to the attacker's, less both radii.
        /// </summary>
        RVector3 Position { get; }

        float Health { get; }

        float BaseHealth { get; }

        /// <summary>
        /// While false, no skill counts as activatable on this hero as target.
        /// </summary>
        bool IsAlive { get; }

        AttackTypes AttackType { get; }

        SkillRepository SkillRepository { get; }
    }
}
