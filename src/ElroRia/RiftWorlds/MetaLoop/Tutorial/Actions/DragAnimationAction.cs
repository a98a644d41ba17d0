/*
 * Gathers the elements of the animation's start and end, optionally masks all of them together,
 * then asks the tutorial view to animate between two screen positions. Each position is computed
 * from the first gathered element of its side and that side's pointer position, so each list must
 * hold at least one element.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Shows the finger dragging from the animation's start element to its end element; masked, only the
    /// two elements take input.
    /// </summary>
    public class DragAnimationAction : BaseTutorialAction
    {
        private readonly TutorialDragAnimation dragAnimation;
        private readonly bool mask;

        public DragAnimationAction(TutorialDragAnimation dragAnimation, bool mask = false)
        {
            this.dragAnimation = dragAnimation;
            this.mask = mask;
        }

        public override void PerformAction()
        {
            List<GameObject> start = dragAnimation.StartElement.GetElementsToMask();
            List<GameObject> end = dragAnimation.EndElement.GetElementsToMask();
            if (mask)
            {
                // A new list, so AddRange leaves the start element's own list unchanged.
                List<GameObject> elements = new List<GameObject>(start);
                elements.AddRange(end);
                TutorialMaskHelper.MaskElements(elements);
            }

            TutorialManager.View.DragAnimation(
                dragAnimation.StartElement.CalculateScreenPosition(start[0], dragAnimation.StartElement.PointerPosition),
                dragAnimation.EndElement.CalculateScreenPosition(end[0], dragAnimation.EndElement.PointerPosition));
        }
    }
}
