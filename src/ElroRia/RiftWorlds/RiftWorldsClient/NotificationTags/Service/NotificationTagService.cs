using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Service
{
    /// <summary>
    /// The counts of the notification badges as the server sent them, and the rune badge RuneService counts
    /// from the runes the server marks new; a tag not set counts 0.
    /// </summary>
    public class NotificationTagService
    {
        private readonly Dictionary<Tags, int> values = new Dictionary<Tags, int>();

        public int GetValueForTag(Tags tag)
        {
            int value;
            return values.TryGetValue(tag, out value) ? value : 0;
        }

        /// <summary>
        /// Stores a tag's count; a changed count raises TagValueUpdatedSignal.
        /// </summary>
        public void SetValueForTag(Tags tag, int value)
        {
            if (GetValueForTag(tag) == value)
            {
                return;
            }

            values[tag] = value;
            SignalRegistry<Tags, int>.Get<TagValueUpdatedSignal>().Dispatch(tag, value);
        }
    }
}
