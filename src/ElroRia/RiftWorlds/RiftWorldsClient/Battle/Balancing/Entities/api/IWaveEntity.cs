using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api
{
    /// <summary>
    /// A wave of a battle: the enemies that come at once.
    /// </summary>
    public interface IWaveEntity
    {
        IReadyOnlyList<IBattleUnitEntity> Enemies { get; }
    }
}
