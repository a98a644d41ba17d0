/*
 * Wraps a CycleListSelector in a view with two buttons. Awake finds the buttons by name and hooks
 * their presses. SetData hands the list and the starting element to the selector and keeps its own
 * reference to the list. Each press asks the selector to step, but only while that reference holds
 * elements. The selector does the stepping; this class guards the presses and forwards them.
 */
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.impl;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI.impl
{
    /// <summary>
    /// Steps through a list with its "PreviousButton" and "NextButton", wrapping at both ends, and
    /// reports each element it reaches through OnElementSelected.
    /// </summary>
    public class UICycleListSelector<TDataType> : BaseUI
    {
        private readonly CycleListSelector<TDataType> selector = new CycleListSelector<TDataType>();
        /// <summary>
        /// Used only by HasElements. It stays null until SetData runs, so presses before then do
        /// nothing.
        /// </summary>
        private IReadyOnlyList<TDataType> data;
        private BaseButton previousButton;
        private BaseButton nextButton;

        /// <summary>
        /// The handler is stored on the selector itself rather than here, so only one callback
        /// exists, whichever object is asked.
        /// </summary>
        public GenericAction<TDataType> OnElementSelected
        {
            get { return selector.OnElementSelected; }
            set { selector.OnElementSelected = value; }
        }

        protected override void Awake()
        {
            base.Awake();
            // Listeners are added once per Awake, so calling SetData many times adds no more of
            // them.
            previousButton = GetUIComponent<BaseButton>("PreviousButton");
            nextButton = GetUIComponent<BaseButton>("NextButton");
            previousButton.AddPressedListener(OnPreviousPressed);
            nextButton.AddPressedListener(OnNextPressed);
        }

        public void SetData(IReadyOnlyList<TDataType> data, TDataType selectedElement)
        {
            // Stored before the selector gets the list, so HasElements checks the new list from
            // here on.
            this.data = data;
            selector.SetData(data, selectedElement);
        }

        private void OnPreviousPressed()
        {
            // A null or empty list never reaches the selector's stepping.
            if (HasElements())
            {
                selector.SelectPrevious();
            }
        }

        private void OnNextPressed()
        {
            if (HasElements())
            {
                selector.SelectNext();
            }
        }

        /// <summary>
        /// An empty list has nothing to step to.
        /// </summary>
        private bool HasElements()
        {
            return data != null && data.Count > 0;
        }
    }
}
