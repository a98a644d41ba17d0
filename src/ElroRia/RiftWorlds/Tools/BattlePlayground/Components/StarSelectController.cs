/*
 * Drives a star-count picker: a slider sets the count, the matching star image is shown, and
 * OnStarsChanged reports the new value. Initialize must run before Register, because it looks up
 * the slider that Register and UnRegister attach the listener to.
 */
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

namespace ElroRia.RiftWorlds.Tools.BattlePlayground.Components
{
    public class StarSelectController : BaseUI
    {
        public delegate void StarsChanged(int stars);

        public event StarsChanged OnStarsChanged;

        private GameObject starContainer;

        private Image[] stars;

        private Slider slider;

        private int currentStars = 1;

        public int Stars
        {
            get { return currentStars; }
        }

        public void Initialize()
        {
            starContainer = GetGameObject("StarContainer");
            stars = starContainer.GetComponentsInChildren<Image>();
            slider = GetUIComponent<Slider>("Slider");
            // The value is set before Register, so this start value does not raise OnStarsChanged.
            slider.value = currentStars;

            DisplayStars();
        }

        public void Register()
        {
            slider.onValueChanged.AddListener(OnSliderChanged);
        }

        public void UnRegister()
        {
            slider.onValueChanged.RemoveListener(OnSliderChanged);
        }

        private void OnSliderChanged(float value)
        {
            // The slider value is truncated, so 2.9 becomes 2.
            currentStars = (int)value;
            DisplayStars();

            if (OnStarsChanged != null)
            {
                OnStarsChanged(currentStars);
            }
        }

        private void DisplayStars()
        {
            for (int i = 0; i < stars.Length; i++)
            {
                // Only the image whose 1-based position equals the count stays active. With 3
                // stars only stars[2] is shown, and a count of 0 hides them all.
                stars[i].gameObject.SetActive(i + 1 == currentStars);
            }
        }
    }
}
