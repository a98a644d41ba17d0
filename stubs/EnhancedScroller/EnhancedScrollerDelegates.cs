// Stand-in for EnhancedScroller (the game's modified copy): the scroller's callback delegates.
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
    /// <summary>
    /// Called when a cell view becomes visible (active) or hidden (recycled); its active flag tells which.
    /// </summary>
    public delegate void CellViewVisibilityChangedDelegate(EnhancedScrollerCellView cellView);

    /// <summary>
    /// Called when the scroll position changes: the scroll rect's normalized position and the distance in
    /// pixels from the start of the list.
    /// </summary>
    public delegate void ScrollerScrolledDelegate(EnhancedScroller scroller, Vector2 val, float scrollPosition);
}
