/*
 * Masks one cell of a scrollable grid found under a dialog path, addressed by column gridX and row
 * gridY. The ScrollGridControllerBase under that path supplies its cells as a list of rows. The
 * chosen cell is returned as the only element, and the surrounding ScrollRect is disabled so the
 * cell stays in place. FirstAvailableRuneMaskedElement builds on it with cell (0, 0).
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
    public class GridControllerMaskedElement : UIMaskedElement
    {
        // define which element in the test - mode we want to mask
        private readonly int gridX;
        /// <summary>
        /// gridX indexes within a row and gridY selects the row, matching the rows-of-cells shape
        /// that GetCells returns.
        /// </summary>
        private readonly int gridY;

        public GridControllerMaskedElement(string path, int gridX, int gridY)
            : base(path)
        {
            this.gridX = gridX;
            this.gridY = gridY;
        }

        public override List<GameObject> GetElementsToMask()
        {
            var result = new List<GameObject>();

            Transform elementAtPath = GetElementAtPath();

            var gridController = elementAtPath.GetComponentInChildren<ScrollGridControllerBase>();
            
            Log.Info(LogCategory.FEATURE_TUTORIAL, "found gridController = " + gridController);

            // Only the cells the controller currently reports can be masked.
            List<List<EnhancedScrollerCellView>> gridCells = gridController.GetCells();
        
            Log.Info(LogCategory.FEATURE_TUTORIAL, "number of rows: " + gridCells.Count);

            // The row is checked first, then that row's own length, so rows of different lengths
            // work. Example: with rows of 4 and 2 cells, (gridX 3, gridY 0) is found, but (3, 1)
            // returns an empty list.
            if (gridY < gridCells.Count && gridX < gridCells[gridY].Count)
            {
                EnhancedScrollerCellView element = gridCells[gridY][gridX];
                Log.Info(LogCategory.FEATURE_TUTORIAL, "found cell: " + element);
                result.Add(element.gameObject);
            
                // disable scrolling, so that the hero stays on the same position during mask animation
                var scrollRect = elementAtPath.GetComponentInChildren<ScrollRect>();
                // Scrolling stays disabled after this call; nothing in this class enables it
                // again.
                scrollRect.enabled = false;
            }

            return result;
        }
    }
}
