// Stand-in for EnhancedScroller (the game's modified copy): EnhancedScrollerCellView, one cell of a scroller, a BaseUI here.
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
    /// <summary>
    /// A cell of a scroller. The game's copy derives it from its own BaseUI, so cell views find their
    /// parts by path and show or hide themselves like every other view.
    /// </summary>
    public class EnhancedScrollerCellView : BaseUI
    {
        /// <summary>
        /// Views of the same identifier are recycled for one another; set on the prefab.
        /// </summary>
        public string cellIdentifier;

        /// <summary>
        /// The index of the data this view shows, set by the scroller when it places the view.
        /// </summary>
        [System.NonSerialized]
        public int dataIndex;

        /// <summary>
        /// The position of this view in the scroller's list of cells.
        /// </summary>
        [System.NonSerialized]
        public int cellIndex;

        /// <summary>
        /// True while the view is placed in the scroller, false once it is recycled.
        /// </summary>
        [System.NonSerialized]
        public bool active;

        /// <summary>
        /// Redraws the view from its data; views that need it override this.
        /// </summary>
        public virtual void RefreshCellView()
        {
        }

        /// <summary>
        /// The game's addition: told when the view is shown or hidden, so it can start or stop what it shows.
        /// </summary>
        public virtual void OnCellViewVisibilityUpdated(bool visible)
        {
        }
    }
}
