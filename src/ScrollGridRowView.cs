/*
 * Scroller row that lays out cell GameObjects side by side, with optional backing cells drawn
 * behind them at the same positions. SetData must come before AddBackingCells, which copies
 * positions by index from the current cells. RecycleCells passes both sets to Recycle and empties
 * the row.
 */
using EnhancedUI.EnhancedScroller;
using System.Collections.Generic;
using UnityEngine;
using ElroRia.RiftWorlds.Helpers.Pooling;

public class ScrollGridRowView : EnhancedScrollerCellView
{
    private List<GameObject> backingCells;
    private List<GameObject> currentCells;

    /// <summary>
    /// A reference to the currently active cells in this view
    /// </summary>
    public List<GameObject> Cells { get { return currentCells; } }

    protected override void Awake()
    {
        currentCells = new List<GameObject>();
        backingCells = new List<GameObject>();
    }

    /// <summary>
    /// Passes in the list of cells to display in this view.
    /// </summary>
    /// <param name="cells"></param>
    public void SetData(List<GameObject> cells, int numberOfCells)
    {
        // Only the list is cleared; cells from an earlier SetData are not recycled here.
        currentCells.Clear();

        int cellsCount = numberOfCells;
        float rowWidth = gameObject.GetComponent<RectTransform>().sizeDelta.x;
        float cellWidth = cells[0].gameObject.GetComponent<RectTransform>().sizeDelta.x;
        // Gaps are equal, including both ends. A 600-wide row with four 100-wide cells gives gaps
        // of 40 and centres at -210, -70, 70 and 210. numberOfCells sets the slots, so fewer cells
        // than slots fill from the left, and cells must not be empty.
        float cellSpace = (rowWidth - cellWidth * cellsCount) / (cellsCount + 1);
        float currentX = -rowWidth / 2 + cellSpace + cellWidth / 2;
        float currentY = 0;

        for (var i = 0; i < cells.Count; i++)
        {
            var cell = cells[i];
            cell.transform.SetParent(transform, false);
            cell.gameObject.SetActive(true);
            cell.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(currentX, currentY);
            currentX += cellWidth + cellSpace;
            currentCells.Add(cell.gameObject);
        }
    }

    /// <summary>
    /// Removes all data from the view.
    /// </summary>
    public void RecycleCells()
    {
        for (var i = 0; i < currentCells.Count; i++)
        {
            currentCells[i].Recycle();
        }

        for (var i = 0; i < backingCells.Count; i++)
        {
            backingCells[i].Recycle();
        }

        currentCells.Clear();
        backingCells.Clear();
    }

    public void AddBackingCells(List<GameObject> cells)
    {
        backingCells.Clear();

        for (var i = 0; i < cells.Count; i++)
        {
            var cell = cells[i];
            cell.transform.SetParent(transform, false);
            // As first sibling, each backing cell is drawn behind the current cells; there must be
            // no more backing cells than currentCells.
            cell.transform.SetAsFirstSibling();
            cell.gameObject.SetActive(true);
            cell.gameObject.GetComponent<RectTransform>().anchoredPosition = currentCells[i].GetComponent<RectTransform>().anchoredPosition;
            backingCells.Add(cell.gameObject);
        }
    }

    public override void OnCellViewVisibilityUpdated(bool visible)
    {
        for (var i = 0; i < currentCells.Count; i++)
        {
            // Each cell must carry an EnhancedScrollerCellView component to receive the visibility
            // change.
            currentCells[i].GetComponent<EnhancedScrollerCellView>().OnCellViewVisibilityUpdated(visible);
        }

        for(var i = 0; i < backingCells.Count; i++)
        {
            backingCells[i].GetComponent<EnhancedScrollerCellView>().OnCellViewVisibilityUpdated(visible);
        }
    }
}
