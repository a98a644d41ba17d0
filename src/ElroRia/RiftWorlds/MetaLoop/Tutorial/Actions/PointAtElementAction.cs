using System.Collections.Generic;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Masks;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Masks the screen but the element and points the arrow at it.
    /// </summary>
    public class PointAtElementAction : BaseTutorialAction
    {
        private readonly ITutorialPointerElement pointerElement;

        public PointAtElementAction(ITutorialPointerElement pointerElement)
        {
            this.pointerElement = pointerElement;
        }

        public override void PerformAction()
        {
            List<GameObject> elements = TutorialMaskHelper.MaskElement(pointerElement);
            TutorialManager.View.PointAt(pointerElement, elements[0]);
        }
    }
}
