/*
 * Signal with no payload; each dispatch notifies its current listeners.
 */
using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Camera.Signals
{
    public class ActivateDropCameraSignal : Signal
    {
    }
}
