/*
 * Pairs the start and end pointer elements that describe one tutorial drag animation.
 */
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Masks;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial
{
    public class TutorialDragAnimation
    {
        public ITutorialPointerElement StartElement;
        public ITutorialPointerElement EndElement;
    }
}
