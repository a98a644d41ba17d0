namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api
{
    /// <summary>
    /// The Resources path of the asset (a prefab, a scene) for a key; null for a key it does not
    /// know.
    /// </summary>
    public interface IAssetPathProvider<TKey>
    {
        string GetAssetPath(TKey key);
    }
}
