// Stand-in for EnhancedScroller (the game's modified copy): IEnhancedScrollerDelegate, the data source of a scroller.
namespace EnhancedUI.EnhancedScroller
{
    /// <summary>
    /// Tells a scroller how many cells it has, how large each one is along the scroll direction, and
    /// which cell view shows a data index.
    /// </summary>
    public interface IEnhancedScrollerDelegate
    {
        int GetNumberOfCells(EnhancedScroller scroller);

        float GetCellViewSize(EnhancedScroller scroller, int dataIndex);

        EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
    }
}
