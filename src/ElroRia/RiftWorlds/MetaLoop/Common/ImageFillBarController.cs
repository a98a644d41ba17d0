/*
 * Sets the fill of the Image on the same object. The Image is looked up on first use and cached,
 * and SetFillPercental writes the value straight into fillAmount.
 */
using ElroRia.RiftWorlds.MetaLoop.Common.api;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Common
{
    [RequireComponent(typeof(Image))]
    public class ImageFillBarController : MonoBehaviour, IFillbarController
    {
        private Image image;

        public Image Image
        {
            get
            {
                if (image == null)
                {
                    image = GetComponent<Image>();
                }
                return image;
            }
        }

        public void SetFillPercental(float fillAmount)
        {
            // The value is passed unchanged; Unity clamps fillAmount to the range 0 to 1.
            Image.fillAmount = fillAmount;
        }
    }
}
