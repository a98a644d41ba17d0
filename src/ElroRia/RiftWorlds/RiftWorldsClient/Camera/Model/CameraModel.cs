using ElroRia.RiftWorlds.Communication.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Camera.Model
{
    /// <summary>
    /// The battle camera shown and the way the player chose to watch the fight.
    /// </summary>
    public class CameraModel : BaseModel
    {
        public CameraSet ActiveSet { get; set; }

        public CameraMode ActiveMode { get; set; }
    }
}
