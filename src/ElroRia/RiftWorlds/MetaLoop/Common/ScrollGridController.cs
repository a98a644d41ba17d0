namespace ElroRia.RiftWorlds.MetaLoop.Common {
	
	using System.Collections.Generic;
	using EnhancedUI.EnhancedScroller;
	using UI;
	using UnityEngine;
    using ElroRia.RiftWorlds.Helpers.Pooling;
	using RiftWorldsClient.Helpers;
	using Assets.Scripts.Helpers;
	
	/// <summary>
	/// A Controller to control a list containing more cells in a row
	/// Every cell in one row is a scrollable, too => I recommend to use HotSwap scrollers because these 
	/// are relatively small scrollers.
	/// This control can be used for example to display the shop items.
	/// </summary>
	/// <typeparam name="T">Type of your data array that you want to have displayed</typeparam>
	public class ScrollGridController<T> : ScrollGridControllerBase, IEnhancedScrollerDelegate {
		
        /// <summary>
        /// Grid controller: each scroller cell is one row holding up to NumberOfColums item cells.
        /// </summary>
        public ScrollGridRowView RowViewPrefab;

        public EnhancedScrollerCellView CellViewPrefab;

        public GameObject EmptyCellPrefab;

        protected IList<T> data;
        [SerializeField]
        [Tooltip("should be 0 if there are no slots that has to be filled with empty cells")]
        protected int maxSlotCount = -1;
        public int NumberOfColums = 3;

        protected virtual void Awake() {
            myScroller.Delegate = this;
            myScroller.cellViewVisibilityChanged = CellVisibityChanged;
		}

		protected virtual void Start () {
		
		}

		public virtual void UpdateData(IList<T> data){
			this.data = data;
			myScroller.ReloadData();
		}

		public int GetNumberOfCells(EnhancedScroller scroller){
			if(data == null){ return 0; }
            // Rows are rounded up, for example 7 slots at 3 columns give 2 full rows plus 1
            // partial, so 3 rows.
            int count = maxSlotCount != -1 ? maxSlotCount : data.Count;
            int rows = count / NumberOfColums;
            if(count % NumberOfColums > 0) { rows++; }
			return rows;
		}

		public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
		{
			// Every row takes the item cell prefab's height, so the row prefab must match it.
			return CellViewPrefab.GetComponent<RectTransform>().sizeDelta.y;
		}

	    protected virtual void AdditionalUpdateForCell(GameObject cell, T item, int index) {

	    }

		public virtual EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex){
            ScrollGridRowView cellView = scroller.GetCellView(RowViewPrefab) as ScrollGridRowView;
			// Recycled views can come back with a changed scale; it is reset to 1.
			cellView.gameObject.GetComponent<RectTransform>().localScale = new Vector2(1, 1);
			List<GameObject> gameObjects = GetRowCells(scroller, dataIndex);
            //add empty cells in this "row"
            int emptyCells = NumberOfColums-gameObjects.Count;
		    if(EmptyCellPrefab!=null) {
		        gameObjects.AddRange(GetEmptyCells(emptyCells));
		    }
			cellView.SetData(gameObjects, NumberOfColums);
			// Backing cells are spawned for every slot in the row, filled or empty, as a separate
			// set from the padding.
			if(EmptyCellPrefab != null) {
				gameObjects = GetEmptyCells(gameObjects.Count);
				cellView.AddBackingCells(gameObjects);
			}
			return cellView;
		}

        private List<GameObject> GetEmptyCells(int emptyCells) {
            List<GameObject> gameObjects = new List<GameObject>(emptyCells);
            for(int i = 0; i < emptyCells; i++) {
                GameObject go = EmptyCellPrefab.Spawn();
                gameObjects.Add(go);
            }
            return gameObjects;
        }

		private List<GameObject> GetRowCells(EnhancedScroller scroller, int dataIndex){
			List<GameObject> cells = new List<GameObject>();
			int dataCount = dataIndex;
			// A row's items begin at row index times column count, for example row 2 with 3
			// columns starts at item 6.
			int firstIndex = dataCount * NumberOfColums;
			for(int j = firstIndex; j < firstIndex+NumberOfColums; j++){
				if(maxSlotCount == -1 && j >= data.Count //no maximum slots are there, but the lastIndex is higher than the data Size -> Stop adding new Cells 
				    || maxSlotCount != -1 && j >= maxSlotCount //maximum slots are available, but the last index is bigger than the max slot size -> stop adding new cells
				    ){
					break;	
				}
				// With maxSlotCount beyond the data, indices past data.Count are skipped and left
				// to the empty cells.
				if(j < data.Count) {
					ScrollListCellView<T> cellView = scroller.GetCellView(CellViewPrefab) as ScrollListCellView<T>;
					cellView.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
					cellView.UpdateView(data[j]);
					AdditionalUpdateForCell(cellView.gameObject, data[j], j);
					cells.Add(cellView.gameObject);
				}
			}
			return cells;
		}
	
		/// <summary>
		/// Hidden rows hand their item cells back through RecycleCells so they can be reused.
		/// </summary>
		protected virtual void CellVisibityChanged(EnhancedScrollerCellView cellView) {
			cellView.OnCellViewVisibilityUpdated(cellView.active);
            if (!cellView.active) {
                ScrollGridRowView rowView = (ScrollGridRowView)cellView;
                rowView.RecycleCells();
            }
		}

	}
}
