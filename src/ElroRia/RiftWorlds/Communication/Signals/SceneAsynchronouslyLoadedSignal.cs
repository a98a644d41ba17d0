/*
 * Declares its own argument-free Signal subclass; it adds nothing to Signal's listeners or
 * Dispatch.
 */
using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.Communication.Signals
{
    public class SceneAsynchronouslyLoadedSignal : Signal
    {
    }
}
