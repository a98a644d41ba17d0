using ElroRia.RiftWorlds.GeneralUtilities.ModifiableValues;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces
{
    /// <summary>
    /// A hero in battle as the one another hero aims at.
    /// </summary>
    public interface ITarget : IBattleHeroEntity
    {
        Teams Team { get; }

        int ConfigurationId { get; }

        long HeroId { get; }

        HeroTypes HeroType { get; }

        BattleBoolAttribute IsStunned { get; }
    }
}
