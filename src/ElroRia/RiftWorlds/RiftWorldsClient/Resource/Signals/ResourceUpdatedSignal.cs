using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Resource.Signals
{
    /// <summary>
    /// Raised when a currency has changed: its type, its new amount and the seconds until it next
    /// refills (0 when nothing is counting down).
    /// </summary>
    public class ResourceUpdatedSignal : Signal<ResourceTypes, int, float>
    {
    }
}
