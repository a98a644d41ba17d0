/*
 * Masks one button inside a scrollable list under a given dialog path. It picks by index among the
 * active BaseButton components found anywhere below that path, in hierarchy order. The button is
 * returned as the only element and the list's ScrollRect is frozen.
 */
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.MetaLoop;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Masks;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Masks
{
    public class ListControllerButtonMaskedElement : UIMaskedElement
    {
        // define which element in the test - mode we want to mask
        private readonly int targetIndex;

        public ListControllerButtonMaskedElement(string path, int targetIndex)
            : base(path)
        {
            this.targetIndex = targetIndex;
        }

        public override List<GameObject> GetElementsToMask()
        {
            var result = new List<GameObject>();

            Transform elementAtPath = GetElementAtPath();

            // Any BaseButton below the path counts, including nested ones, so the index depends on
            // the full hierarchy order rather than on list rows.
            var buttons = elementAtPath.GetComponentsInChildren<BaseButton>();

            // Example: with 5 buttons, index 4 masks the last one and index 5 returns an empty
            // list, leaving scrolling untouched.
            if (targetIndex < buttons.Length)
            {
                BaseButton element = buttons[targetIndex];
                Log.Info(LogCategory.FEATURE_TUTORIAL, "found cell: " + element);
                result.Add(element.gameObject);

                // disable scrolling, so that the hero stays on the same position during mask animation
                var scrollRect = elementAtPath.GetComponentInChildren<ScrollRect>();
                // The scroll view stays disabled after this call; this method does not restore it.
                scrollRect.enabled = false;
            }

            return result;
        }
    }
}
