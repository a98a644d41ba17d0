using ElroRia.RiftWorlds.MetaLoop.Common.api;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Common
{
    /// <summary>
    /// A fill bar that stretches its RectTransform from its parent's left edge over the given
    /// fraction (0 to 1) of the parent's width. Unlike ImageFillBarController it needs no filled
    /// Image, so any image can be the fill.
    /// </summary>
    public class FillBarController : MonoBehaviour, IFillbarController
    {
        public void SetFillPercental(float fillAmount)
        {
            RectTransform fill = (RectTransform)transform;
            fill.anchorMin = new Vector2(0f, fill.anchorMin.y);
            fill.anchorMax = new Vector2(Mathf.Clamp01(fillAmount), fill.anchorMax.y);
        }
    }
}
