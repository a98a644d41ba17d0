namespace ElroRia.RiftWorlds.MetaLoop.Common {
	
	using System.Collections.Generic;
	using UnityEngine;
	using EnhancedUI.EnhancedScroller;
	using UI;
	using RiftWorldsClient.Helpers;
	using Communication.Helpers;

    /// <summary>
	/// Controller is needed to display the content of a list
	/// </summary>
	public class ScrollListController<T> : ScrollListControllerBase, IEnhancedScrollerDelegate {

        #region Fields
        
	    public EnhancedScrollerCellView CellView;
	    protected IList<T> data;
	    
        public GenericAction<T> ButtonClickCallBack;

	    protected int selectedId = -1;

	    #endregion

        protected override void Awake() {
            base.Awake();
            myScroller.Delegate = this;
            myScroller.cellViewVisibilityChanged += OnCellVisibilityChanged;
        }
        
        /// <summary>
        /// Converts the internal list to an IList and reloads through the overload below.
        /// </summary>
        public void UpdateData(InternalList<T> newData) {
            UpdateData(newData.ToList());
        }

        public virtual void UpdateData(IList<T> newData) {
            data = newData;

            myScroller.ReloadData();
            OnDataUpdated();

            //workaround so that you'll always see all the cells
            if (!myScroller.CanScroll) {
                myScroller.JumpToStart();
            }
        }

        protected virtual void OnDataUpdated() {}
        
        #region Scroll List Delegate

        /// <summary>
        /// This function should return the number of elements in the arry that is displayed
        /// </summary>
        /// <returns> Number of elements in the data arry.</returns>
        public virtual int GetNumberOfCells(EnhancedScroller scroller) {
            // A null list shows an empty scroller rather than failing.
            if (data == null) { return 0; }
            int count = data.Count;
            return count;
        }

        /// <summary>
        /// Returns the size of a cell.
        /// This is needed for the EnhancedScroller plugin, which positions the different cellView objects on your cache 
        /// </summary>
        /// <returns>The cell view size.</returns>
        /// <param name="scroller">The calling scroller instance</param>
        /// <param name="dataIndex">Data index.</param>
        public virtual float GetCellViewSize(EnhancedScroller scroller, int dataIndex) {
            return CellView.GetComponent<RectTransform>().sizeDelta.y;
        }

        /// <summary>
        /// Returns the ScrollListCellView that will be displayed at the given dataIndex (position in the array)
        /// </summary>
        /// <returns>The cell view</returns>
        /// <param name="scroller">The calling scroller instance</param>
        /// <param name="dataIndex">Data index / position of the array element</param>
        public virtual EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex) {
            ScrollListCellView<T> cellView = scroller.GetCellView(CellView) as ScrollListCellView<T>;
            UpdateCell(cellView, dataIndex, cellIndex);
            return cellView;
        }

        protected virtual void UpdateCell(ScrollListCellView<T> cellView, int dataIndex, int cellIndex) {
            cellView.gameObject.GetComponent<RectTransform>().localScale = new Vector2(1, 1);
            cellView.UpdateView(data[dataIndex]);
            cellView.SetSelected(dataIndex == selectedId);

            // Old listeners are cleared first because views are recycled; otherwise one press
            // would fire for every item the view had held.
            if(ButtonClickCallBack!=null) {
                BaseButton button = cellView.Button;
                if (button != null) {
                    button.RemoveAllPressedListeners();
                    // The item is read from data when pressed, so it follows whatever data holds
                    // at that moment for this index.
                    button.AddPressedListener(() => GenericEventHandlerHelper.Fire(ButtonClickCallBack, data[dataIndex]));
                }
            }
        }
        
        #endregion

        protected virtual void OnCellVisibilityChanged(EnhancedScrollerCellView cellView) {
            cellView.OnCellViewVisibilityUpdated(cellView.active);
        }

        /// <summary>
        /// Select the given item.
        /// </summary>
        /// <param name="item"></param>
        public virtual void SelectItem(T item) {
            // An item not in the list clears the selection instead of keeping the old one.
            int id = data.IndexOf(item);
            if(id>=0) {
                SelectItem(id);
            }
            else {
                UnSelect();
            }
        }

	    /// <summary>
        /// Highlights the current item.
        /// </summary>
        /// <param name="id">the index of the item in the IList</param>
        public virtual void SelectItem(int id) {
            // The index is stored so cells created later by UpdateCell also show the selection;
            // only the cells GetCells returns are updated now.
            selectedId = id;
            List<EnhancedScrollerCellView> cells = GetCells();
            for(int i = 0; i < cells.Count; i++) {
                ScrollListCellView<T> cell = cells[i] as ScrollListCellView<T>;
                cell.SetSelected(cell.dataIndex == id);
            }
        }

        /// <summary>
        /// -1 matches no data index, so every cell turns unselected.
        /// </summary>
        public virtual void UnSelect() {
            SelectItem(-1);
        }
    }
}
