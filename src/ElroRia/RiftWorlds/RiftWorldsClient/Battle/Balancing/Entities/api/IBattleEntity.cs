using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api
{
    /// <summary>
    /// A battle to fight: its name, where it takes place, the energy it costs and its waves of
    /// enemies.
    /// </summary>
    public interface IBattleEntity
    {
        int Id { get; }

        string Name { get; }

        int RequiredEnergy { get; }

        IBattleLocationEntity Location { get; }

        IReadyOnlyList<IWaveEntity> Waves { get; }
    }
}
