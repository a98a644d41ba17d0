/*
 * Collects the cell views of a grid scroller row by row, in hierarchy order, and returns them as a
 * nested list.
 */
using UnityEngine;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;

namespace ElroRia.RiftWorlds.UI
{
    public class ScrollGridControllerBase : MonoBehaviour
    {    
        //we must link to the scroller instance in the editor
	    public EnhancedScroller myScroller;

        public Transform Container
        {
            get { return this.myScroller.GetContainer(); }
        }

        public List<List<EnhancedScrollerCellView>> GetCells()
        {
            // GetComponentsInChildren skips inactive objects by default, so only active rows and
            // cells are collected.
            ScrollGridRowView[] rows = this.myScroller.transform.GetComponentsInChildren<ScrollGridRowView>();
            List<List<EnhancedScrollerCellView>> cellList = new List<List<EnhancedScrollerCellView>>();

            for (int i = 0; i < rows.Length; ++i)
            {
                //Get all cell views
                ScrollGridRowView row = rows[i];
                EnhancedScrollerCellView[] cellObject = row.transform.GetComponentsInChildren<EnhancedScrollerCellView>();

                //remove redundand row view component
                List<EnhancedScrollerCellView> sortedCellObject = new List<EnhancedScrollerCellView>();
                for (int j = 0; j < cellObject.Length; ++j)
                {
                    // A row is itself a cell view, and GetComponentsInChildren includes the row's
                    // own component, so it is dropped here, leaving only the row's cells.
                    if (cellObject[j] != row)
                        sortedCellObject.Add(cellObject[j]);
                }

                cellList.Add(sortedCellObject);
            }

            return cellList;
        }
    }
}
