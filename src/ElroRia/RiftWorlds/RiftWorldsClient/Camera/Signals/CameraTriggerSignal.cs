using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Camera.Signals
{
    /// <summary>
    /// Raised when a trigger asks the battle camera to show a hero.
    /// </summary>
    public class CameraTriggerSignal : Signal<CameraTriggerVO>
    {
    }
}
