using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;

/// <summary>
/// Grid of battle units that uses the generic scroll grid behaviour unchanged.
/// </summary>
public class EnemyGridController : ScrollGridController<IBattleUnitEntity>
{
}
