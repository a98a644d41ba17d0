/*
 * Base for UI buttons that turns Unity pointer events into its own events, all only while
 * isEnabled: press and release fire downEvent and upEvent, and a click runs OnPressed. OnPressed
 * plays the press sound and fires pressed listeners, then runs either the override action, when
 * one is set, or the subclass's OnDefaultAction. Subclasses hook into Awake through SetupButton.
 */
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;
using UnityEngine;
using UnityEngine.EventSystems;
using ElroRia.RiftWorlds.Audio;
using ElroRia.RiftWorlds.Audio.Managers;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;

namespace ElroRia.RiftWorlds.UI
{
    [DisallowMultipleComponent]
    public abstract class AbstractButton : BaseUIElement, IEventSystemHandler, IPointerClickHandler, IPointerUpHandler, IPointerDownHandler, IButton
    {
        /// <summary>
        /// downEvent and upEvent have no add or remove methods here; only subclasses can subscribe
        /// to them.
        /// </summary>
        protected event GenericAction pressedEvent;
        protected event GenericAction downEvent;
        protected event GenericAction upEvent;
        /// <summary>
        /// When set, it replaces OnDefaultAction on press; pressed listeners still fire.
        /// </summary>
        protected GenericAction interactionOverride;
        [SerializeField]
        private UISounds pressSound = UISounds.Button;
        protected bool isEnabled = true;

        protected override void Awake()
        {
            base.Awake();
            SetupButton();
        }

        protected virtual void SetupButton()
        {
        }

        public virtual void AddPressedListener(GenericAction handler)
        {
            pressedEvent += handler;
        }

        public virtual void RemovePressedListener(GenericAction handler)
        {
            pressedEvent -= handler;
        }

        public virtual void RemoveAllPressedListeners()
        {
            pressedEvent = null;
        }

        public virtual void OnPressed()
        {
            PlayPressSound();
            // Listeners fire before the override or default action runs.
            GenericEventHandlerHelper.Fire(pressedEvent);

            if (interactionOverride != null)
            {
                interactionOverride.Invoke();
            }
            else
            {
                OnDefaultAction();
            }
        }

        public virtual void OnDefaultAction()
        {
        }

        public void SetOverrideAction(GenericAction overrideAction)
        {
            interactionOverride = overrideAction;
        }

        public void ResetOverrideAction()
        {
            interactionOverride = null;
        }

        // Fired when pointer is pressed down on element
        public void OnPointerDown(PointerEventData eventData)
        {
            if (isEnabled)
            {
                GenericEventHandlerHelper.Fire(downEvent);
            }
        }

        // Fired when pointer is released
        public void OnPointerUp(PointerEventData eventData)
        {
            if (isEnabled)
            {
                GenericEventHandlerHelper.Fire(upEvent);
            }
        }

        /// <summary>
        /// A disabled button ignores clicks entirely: no sound, no listeners, no action. Calling
        /// OnPressed directly skips this check.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (isEnabled)
            {
                OnPressed();
            }
        }

        /// <summary>
        /// The base only stores the flag, which the pointer handlers check; subclasses may also
        /// change the visuals.
        /// </summary>
        public virtual void SetEnabled(bool isEnabled)
        {
            this.isEnabled = isEnabled;
        }

        protected virtual void PlayPressSound()
        {
            UIAudioManager.Instance.PlaySound(pressSound);
        }
    }
}
