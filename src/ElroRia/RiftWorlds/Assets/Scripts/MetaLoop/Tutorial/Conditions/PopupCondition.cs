/*
 * Checks whether a popup of exactly type TBasePopup is showing or, with isOpen false, that it is
 * not. It reads the UI manager's current popup on every poll.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.MetaLoop.WM;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions
{
    public class PopupCondition<TBasePopup> : BaseTutorialCondition where TBasePopup : BasePopup
    {
        /// <summary>
        /// True requires the popup to be showing; false requires it to be absent.
        /// </summary>
        private bool isOpen;

        public PopupCondition()
        {
            isOpen = true;
        }

        public PopupCondition(bool isOpen)
        {
            this.isOpen = isOpen;
        }

        public override bool IsConditionFulfilled()
        {
            BasePopup currentPopup = UIManager.Instance.CurrentPopup;

            if (currentPopup == null)
            {
                // With no popup open, the condition is met only when it is waiting for the popup
                // to be absent.
                return !isOpen;
            }

            bool isPopupWithRequiredType = currentPopup.GetType() == typeof(TBasePopup);

            return isOpen? isPopupWithRequiredType: !isPopupWithRequiredType;
        }
    }
}
