/*
 * Masks one cell of a scrollable list under a given dialog path, chosen by index in the cell list
 * that the ScrollListControllerBase under that path reports. Unlike the button variant, the index
 * follows the controller's cells rather than raw components. The cell is returned as the only
 * element and the ScrollRect is frozen.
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
    public class ListControllerMaskedElement : UIMaskedElement
    {
        // define which element in the test - mode we want to mask
        private readonly int targetIndex;

        public ListControllerMaskedElement(string path, int targetIndex)
            : base(path)
        {
            this.targetIndex = targetIndex;
        }

        public override List<GameObject> GetElementsToMask()
        {
            var result = new List<GameObject>();

            Transform elementAtPath = GetElementAtPath();

            // Takes the first list controller found under the path; any further controllers are
            // ignored.
            var listController = elementAtPath.GetComponentInChildren<ScrollListControllerBase>();
            Log.Info(LogCategory.FEATURE_TUTORIAL, "found listController = " + listController);

            // Only cells the controller currently reports can be masked.
            List<EnhancedScrollerCellView> gridCells = listController.GetCells();
            Log.Info(LogCategory.FEATURE_TUTORIAL, "number of cells: " + gridCells.Count);

            // Example: with 3 cells, index 2 masks the last cell and index 3 returns an empty list
            // without touching scrolling.
            if (targetIndex < gridCells.Count)
            {
                EnhancedScrollerCellView element = gridCells[targetIndex];
                Log.Info(LogCategory.FEATURE_TUTORIAL, "found cell: " + element);
                result.Add(element.gameObject);

                // disable scrolling, so that the hero stays on the same position during mask animation
                var scrollRect = elementAtPath.GetComponentInChildren<ScrollRect>();
                // Scrolling is left disabled after this call.
                scrollRect.enabled = false;
            }

            return result;
        }
    }
}
