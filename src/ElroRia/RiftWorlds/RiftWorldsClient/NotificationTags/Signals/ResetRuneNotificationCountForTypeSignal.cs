using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Signals
{
    /// <summary>
    /// Marks the runes of a shape as seen, by shape and the runes shown.
    /// </summary>
    public class ResetRuneNotificationCountForTypeSignal : Signal<int, IList<RuneVO>>
    {
    }
}
