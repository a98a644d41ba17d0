namespace ElroRia.RiftWorlds.MetaLoop.Common {
	
	using EnhancedUI.EnhancedScroller;
    using RiftWorldsClient.Helpers;
    using UI;
    using UnityEngine;
	
	/// <summary>
	/// A helper componenet for the list views
	/// </summary>
	/// <typeparam name="T">The data type that will be shown in this cell.</typeparam>
    public class ScrollListCellView<T> : EnhancedScrollerCellView {

        public BaseButton Button;

        #region Fields
        
        public GameObject SelectedBackground;
        
        #endregion

        /// <summary>
        /// Every cell starts unselected until a controller marks it.
        /// </summary>
        protected override void Awake() {
            base.Awake();
            SetSelected(false);
        }

        /// <summary>
        /// Sets the object in this cell to marked or unmarked
        /// </summary>
        public virtual void SetSelected(bool selected) {
            if (SelectedBackground != null) {
                SelectedBackground.SetActive(selected);
            }
        }

        /// <summary>
		/// updates the cell, based on the given model
		/// </summary>
		/// <param name='model'>
		/// Model.
		/// </param>
		public virtual void UpdateView(T model) {
			//the descendants will implement this behaviour
		}
    }
}
