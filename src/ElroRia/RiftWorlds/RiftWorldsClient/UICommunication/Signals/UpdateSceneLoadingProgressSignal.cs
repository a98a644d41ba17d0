/*
 * Declares UpdateSceneLoadingProgressSignal, a Signal whose dispatch carries one float.
 */
using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Signals
{
    public class UpdateSceneLoadingProgressSignal : Signal<float>
    {
    }
}
