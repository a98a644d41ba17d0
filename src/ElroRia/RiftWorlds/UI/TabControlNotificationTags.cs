/*
 * Keeps the numbered notification tag of each tab button in the order that AddTab is called. That
 * order must match the tab positions, because later calls look tags up by that position and a List
 * index out of range throws.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.RiftWorlds.UI
{
    public class TabControlNotificationTags
    {
        List<NumberedNotificationTag> notificationTags = new List<NumberedNotificationTag>();

        public void AddTab(Transform tabButton)
        {
            // Passing true also searches inactive children, so a tag that is currently hidden is
            // still found. The result is null if the button has none.
            notificationTags.Add(tabButton.GetComponentInChildren<NumberedNotificationTag>(true));
        }

        public void SetNotificationTagNumber(int notificationTagNumber, int number)
        {
            notificationTags[notificationTagNumber].SetTagNumber(number);
        }

        public void SetNotificationTagActive(int notificationTagNumber, bool active)
        {
            notificationTags[notificationTagNumber].SetVisible(active);
        }
    }
}
