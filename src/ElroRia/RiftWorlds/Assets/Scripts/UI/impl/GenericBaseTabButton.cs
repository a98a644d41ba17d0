/*
 * Base classes for tab buttons. The non-generic class draws the selected and unselected look by
 * toggling optional "Active" and "Inactive" child objects and recoloring every label. Highlight
 * and RemoveHighlight, which BaseTabButtonBar calls, both go through Select. The generic subclass
 * adds an id of the caller's type and leaves ordering between buttons to concrete subclasses.
 */
using ElroRia.RiftWorlds.Assets.Scripts.UI.TabControl.api;

using ElroRia.RiftWorlds.MetaLoop.Common.api;

using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;

using ElroRia.RiftWorlds.RiftWorldsClient.Localization.VOs;

using ElroRia.RiftWorlds.UI;

using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI.impl
{
    public abstract class GenericBaseTabButton<TIdType> : GenericBaseTabButton, ITabButton<TIdType>, System.IComparable<GenericBaseTabButton<TIdType>>
    {
        /// <summary>
        /// Public field. Id only reads it.
        /// </summary>
        public TIdType TabId;

        public TIdType Id { get { return TabId; } }

        public abstract int CompareTo(GenericBaseTabButton<TIdType> other);
    }


    public abstract class GenericBaseTabButton : BaseButton, IHighlightable, ITabButton
    {
        /// <summary>
        /// Both colors are white and are not reassigned in this class, so selection does not change
        /// the text color visibly.
        /// </summary>
        private Color TextColorSelected = UnityEngine.Color.white;
        private Color TextColorNotSelected = UnityEngine.Color.white;

        private MonoBehaviour activeElement;
        private MonoBehaviour inactiveElement;
        private Component[] textElements;

        protected override void Awake()
        {
            base.Awake();
            // Each button starts with the unselected look.
            this.Select(false, false);
        }

        protected override void SetupButton()
        {
            base.SetupButton();
            // These lookups may return null. Select checks both, so a button without these
            // children still works.
            activeElement = this.GetUIComponent<MonoBehaviour>("Active");
            inactiveElement = this.GetUIComponent<MonoBehaviour>("Inactive");
            // Collects every BaseLabel below the button. The array is typed as Component and cast
            // back in SetLabel and Select.
            textElements = transform.GetComponentsInChildren<BaseLabel>();
        }

        public override void SetLabel(LocalizableText localizableText)
        {
            // Only the first label in hierarchy order gets the title. The other labels are only
            // recolored.
            var label = (BaseLabel)textElements[0];
            label.SetLabel(localizableText);
        }

        public virtual void Select(bool active, bool onClick)
        {
            // Because visible is always true, active == visible equals active, and the two objects
            // always take opposite states.
            bool visible = true;
            
            if (inactiveElement != null)
            {
                inactiveElement.gameObject.SetActive(!active);
            }

            if (activeElement != null)
            {
                activeElement.gameObject.SetActive(active == visible);
            }
            
            for (int i = 0; i < textElements.Length; i++)
            {
                var textElement = (BaseLabel)textElements[i];
                if(active)
                {
                    textElement.SetColor(TextColorSelected);
                }
                else
                {
                    textElement.SetColor(TextColorNotSelected);
                }
            }
        }

        public bool IsHighlighted { get; private set; }

        public void Highlight()
        {
            // onClick is false for both highlight paths.
            this.Select(true, false);
        }

        public void RemoveHighlight()
        {
            this.Select(false, false);
        }
    }
}
