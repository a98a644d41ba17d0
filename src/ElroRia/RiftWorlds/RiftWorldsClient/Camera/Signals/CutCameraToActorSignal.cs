/*
 * Signal whose listeners receive an int, a string and a bool, in that order.
 */
using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Camera.Signals
{
    public class CutCameraToActorSignal : Signal<int, string, bool>
    {
    }
}
