/*
 * Adds drag-to-rotate to HeroModelUI: while IsRotatable is true, horizontal drag deltas from a
 * child RotatePanel turn the hero around its vertical axis.
 */
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.MetaLoop.Common.Heroes;
using UnityEngine.EventSystems;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Heroes
{
    public class RotatableHeroModelUI : HeroModelUI
    {
        public bool IsRotatable = true;

        private RotatePanel rotatePanel;

        protected override void Awake()
        {
            base.Awake();
            rotatePanel = this.GetUIComponent<RotatePanel>("RotatePanel");
        }

        private void OnEnable()
        {
            // Subscribed on enable and removed in OnDisable, so the handler is registered once for
            // each enabled period.
            rotatePanel.OnDragAction += RotateHero;
        }

        private void RotateHero(PointerEventData data)
        {
            if (IsRotatable)
            {
                // The x delta is negated: a drag of 10 to the right rotates by -10 degrees.
                this.RotateHeroAroundY(-data.delta.x);
            }
        }

        protected override void OnDisable()
        {
            base.OnDisable();

            rotatePanel.OnDragAction -= RotateHero;
        }
    }
}
