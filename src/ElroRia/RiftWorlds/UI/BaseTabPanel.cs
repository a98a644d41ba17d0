using UnityEngine;

namespace ElroRia.RiftWorlds.UI
{
    /// <summary>
    /// A panel of a BaseTabControl, shown while the tab with its TabId is selected. A panel with a
    /// CanvasGroup is hidden through it and stays active, so the lists on it are filled while
    /// another tab shows; one without is switched off.
    /// </summary>
    public class BaseTabPanel : BaseUI
    {
        public int TabId;

        public override void SetVisible(bool visible)
        {
            CanvasGroup group = GetComponent<CanvasGroup>();
            if (group == null)
            {
                base.SetVisible(visible);
                return;
            }

            group.alpha = visible ? 1f : 0f;
            group.interactable = visible;
            group.blocksRaycasts = visible;
        }
    }
}
