using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api
{
    /// <summary>
    /// A hero a battle puts in the field: its configuration, star value and level, and the mana and
    /// type of its configuration.
    /// </summary>
    public interface IBattleUnitEntity
    {
        int ConfigurationId { get; }

        int StarLevel { get; }

        int Level { get; }

        int ManaCost { get; }

        HeroTypes HeroType { get; }
    }
}
