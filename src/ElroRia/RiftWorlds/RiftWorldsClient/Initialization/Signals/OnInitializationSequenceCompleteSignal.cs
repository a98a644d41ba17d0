/*
 * A Signal subclass with no type arguments and no members of its own.
 */
using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Initialization.Signals
{
    public class OnInitializationSequenceCompleteSignal : Signal
    {
    }
}
