using ElroRia.RiftWorlds.GeneralUtilities.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api
{
    /// <summary>
    /// Where a battle takes place: the battle scene and the location in it, by its index under the
    /// scene's locations, and the world it is in.
    /// </summary>
    public interface IBattleLocationEntity
    {
        string Name { get; }

        SceneNames Scene { get; }

        int LocationIndex { get; }

        IWorldEntity World { get; }
    }
}
