using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Signals
{
    /// <summary>
    /// Raised when a notification badge's count has changed, with the tag and its new count.
    /// </summary>
    public class TagValueUpdatedSignal : Signal<Tags, int>
    {
    }
}
