/*
 * After base setup, finds the DragHandler under the OverlayCanvas path and exposes it read-only.
 */
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Common
{
    public class UICanvas : BaseUI
    {
        public DragHandler DragHandler { get; private set; }

        protected override void Awake()
        {
            base.Awake();
            DragHandler = GetUIComponent<DragHandler>("OverlayCanvas");
        }
    }
}
