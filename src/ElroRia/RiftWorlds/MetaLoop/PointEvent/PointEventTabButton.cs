/*
 * Tab button for the point event screen that adds nothing to the generic tab button.
 */
using ElroRia.RiftWorlds.Assets.Scripts.UI;
using ElroRia.RiftWorlds.Assets.Scripts.UI.impl;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
    public class PointEventTabButton : GenericBaseTabButton
    {
    }
}
