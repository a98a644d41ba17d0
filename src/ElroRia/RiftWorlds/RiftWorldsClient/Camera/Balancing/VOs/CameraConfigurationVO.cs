using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Camera.Balancing.VOs
{
    /// <summary>
    /// The battle cameras' configuration; the cameras take their settings from the camera rig itself.
    /// </summary>
    [Serializable]
    public class CameraConfigurationVO
    {
    }
}
