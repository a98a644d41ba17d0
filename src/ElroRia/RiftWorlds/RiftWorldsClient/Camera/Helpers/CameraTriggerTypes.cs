namespace ElroRia.RiftWorlds.RiftWorldsClient.Camera.Helpers
{
    /// <summary>
    /// What makes the camera cut to a hero's bone.
    /// </summary>
    public enum CameraTriggerTypes
    {
        None
    }
}
