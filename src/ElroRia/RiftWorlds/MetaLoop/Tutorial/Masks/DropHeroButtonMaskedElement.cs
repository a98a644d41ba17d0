/*
 * Masks one hero button in the drop phase hero scroller of the current dialog. The button is
 * chosen by its position among the PlayerHeroButton components under the scroller path. Pointer
 * positions are computed through the camera named in the constructor.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Masks
{
    public class DropHeroButtonMaskedElement : UIMaskedElement
    {
        // define which element in the test - mode we want to mask
        private readonly int targetIndex;

        public DropHeroButtonMaskedElement(int targetIndex)
            : base("UICanvas/PlacementController/DropHeroScroller/HeroesScroll")
        {
            CameraName = "UIDropPhaseCamera";

            this.targetIndex = targetIndex;
        }

        public override List<GameObject> GetElementsToMask()
        {
            Transform elementAtPath = GetElementAtPath();
            var result = new List<GameObject>();

            PlayerHeroButton[] heroButtons = elementAtPath.GetComponentsInChildren<PlayerHeroButton>();
            // GetComponentsInChildren skips inactive objects by default, so the index counts only
            // active buttons in hierarchy order. Example: with 3 buttons, index 2 masks the last
            // one, and index 3 returns an empty list without touching scrolling.
            if (targetIndex < heroButtons.Length)
            {
                PlayerHeroButton element = heroButtons[targetIndex];

                Log.Info(LogCategory.FEATURE_TUTORIAL, "found cell: " + element);

                result.Add(element.gameObject);

                // disable scrolling, so that the hero stays on the same position during mask animation
                var scrollRect = elementAtPath.GetComponentInChildren<ScrollRect>();
                // Freezes the scroll view so the button keeps its place while the mask is shown.
                // This method does not turn it back on.
                scrollRect.enabled = false;
            }

            return result;
        }
    }
}
