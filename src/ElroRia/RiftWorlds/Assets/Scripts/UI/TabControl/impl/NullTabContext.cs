/*
 * Fallback context for tabs added without one. It has no notification tags and is never disabled,
 * so the tab can be selected automatically.
 */
using ElroRia.RiftWorlds.Assets.Scripts.UI.TabControl.api;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI.TabControl.impl
{
    public class NullTabContext : ITabContext
    {
        public int NotificationTagCount { get { return 0; } }

        public bool IsDisabled { get { return false; } }
    }
}
