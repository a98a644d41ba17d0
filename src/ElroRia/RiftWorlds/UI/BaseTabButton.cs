using UnityEngine;

namespace ElroRia.RiftWorlds.UI
{
    /// <summary>
    /// A button of a BaseTabControl. The control marks the button of the shown tab as selected; a
    /// child named "Selected", where the prefab has one, is shown only then.
    /// </summary>
    public class BaseTabButton : BaseButton
    {
        private GameObject selectedState;
        private bool isSelected;

        protected override void Awake()
        {
            base.Awake();
            Transform selected = transform.Find("Selected");
            selectedState = selected != null ? selected.gameObject : null;
            // The control may have marked the button before its Awake ran.
            UpdateSelectedState();
        }

        public virtual void SetSelected(bool selected)
        {
            isSelected = selected;
            UpdateSelectedState();
        }

        /// <summary>
        /// The sound the button makes when tapped, for a tab selected from code as if tapped.
        /// </summary>
        public void PlayClickSound()
        {
            PlayPressSound();
        }

        private void UpdateSelectedState()
        {
            if (selectedState != null)
            {
                selectedState.SetActive(isSelected);
            }
        }
    }
}
