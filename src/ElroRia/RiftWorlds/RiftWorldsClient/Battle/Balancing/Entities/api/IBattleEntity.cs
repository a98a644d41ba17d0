using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api
{
    /// <summary>
    /// A battle to fight: its name, where it takes place, the energy it costs, its waves of enemies and
    /// the mana the player has to place heroes with.
    /// </summary>
    public interface IBattleEntity
    {
        int Id { get; }

        string Name { get; }

        int RequiredEnergy { get; }

        IBattleLocationEntity Location { get; }

        IReadyOnlyList<IWaveEntity> Waves { get; }

        int Mana { get; }
    }
}
