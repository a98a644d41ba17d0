/*
 * Signal whose listeners receive one CameraSet.
 */
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Camera.Signals
{
    public class CameraViewSwitchSignal : Signal<CameraSet>
    {
    }
}
