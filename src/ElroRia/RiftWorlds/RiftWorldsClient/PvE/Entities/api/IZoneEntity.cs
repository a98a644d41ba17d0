using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvE.Entities.api
{
    /// <summary>
    /// A zone of a game mode: its battles, in the order they are played.
    /// </summary>
    public interface IZoneEntity<T>
    {
        IReadyOnlyList<T> Battles { get; }
    }
}
