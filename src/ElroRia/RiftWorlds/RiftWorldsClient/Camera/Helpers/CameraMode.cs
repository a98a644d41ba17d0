namespace ElroRia.RiftWorlds.RiftWorldsClient.Camera.Helpers
{
    /// <summary>
    /// How the fight is watched: the cinematic camera that moves and cuts to the heroes (GLOBAL), or the
    /// still overview (STATIC).
    /// </summary>
    public enum CameraMode
    {
        GLOBAL,
        STATIC
    }
}
