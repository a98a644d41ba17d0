/*
 * Collects the cell views sitting directly under a list scroller's container, in sibling order.
 */
using UnityEngine;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.UI
{
    public class ScrollListControllerBase : BaseUI
    {    
        //we must link to the scroller instance in the editor
	    public EnhancedScroller myScroller;
      
        public Transform Container
        {
            get { return this.myScroller.GetContainer(); }
        }

        public List<EnhancedScrollerCellView> GetCells()
        {
            List<EnhancedScrollerCellView> cellList = new List<EnhancedScrollerCellView>();
            RectTransform container = this.myScroller.GetContainer();
            // Only direct children are checked, inactive ones included. Children without an
            // EnhancedScrollerCellView are skipped, nested cells are not searched, and an empty
            // container yields an empty list.
            for (int i = 0; i < container.childCount; ++i)
            {
                Transform child = container.GetChild(i);
                EnhancedScrollerCellView cell = child.GetComponent<EnhancedScrollerCellView>();
                if (cell != null)
                {
                    cellList.Add(cell);
                }
            }
            return cellList;
        }
    }
}
