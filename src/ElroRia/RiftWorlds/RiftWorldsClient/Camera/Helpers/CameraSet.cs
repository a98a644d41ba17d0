namespace ElroRia.RiftWorlds.RiftWorldsClient.Camera.Helpers
{
    /// <summary>
    /// The battle's cameras, in the order they stand under the camera rig: the top view of the drop phase,
    /// the overview of the fight, the cinematic camera on the location's spline, and the strategic one.
    /// </summary>
    public enum CameraSet
    {
        Drop,
        Battle,
        Cinematic,
        Strategic
    }
}
