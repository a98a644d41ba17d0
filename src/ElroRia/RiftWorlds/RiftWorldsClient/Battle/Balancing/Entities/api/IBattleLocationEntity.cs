using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api
{
    /// <summary>
    /// Where a battle takes place: the battle scene and the location in it, by its index under the
    /// scene's locations, the world it is in and the layout that dresses it.
    /// </summary>
    public interface IBattleLocationEntity
    {
        string Name { get; }

        SceneNames Scene { get; }

        int LocationIndex { get; }

        IWorldEntity World { get; }

        BattleLayoutVO Layout { get; }
    }
}
