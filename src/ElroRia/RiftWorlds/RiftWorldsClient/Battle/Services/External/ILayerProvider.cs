namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External
{
    /// <summary>
    /// The engine's layers by name.
    /// </summary>
    public interface ILayerProvider
    {
        int GetLayerByName(string layerName);
    }
}
