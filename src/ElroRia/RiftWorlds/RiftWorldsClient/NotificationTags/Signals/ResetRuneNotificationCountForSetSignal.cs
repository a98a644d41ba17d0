using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Signals
{
    /// <summary>
    /// Marks the runes of a set as seen, by set and the runes shown.
    /// </summary>
    public class ResetRuneNotificationCountForSetSignal : Signal<int, IList<RuneVO>>
    {
    }
}
