/*
 * Adds an optional tooltip collection to the grid controller. Nothing tooltip-related runs until
 * SetUpTooltips is called. After that, row visibility changes hide or add tooltips, and
 * RegisterView, UnRegisterView and OnDestroy forward to the collection.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Collections;

namespace ElroRia.RiftWorlds.MetaLoop.Common {

    using EnhancedUI.EnhancedScroller;
    using UnityEngine;

    public class ScrollGridControllerWithTooltips<T> : ScrollGridController<T> {
        private bool hasTooltips;
        private TooltipCollection tooltips;

        public void SetUpTooltips() {
            SetUpTooltips(new DefaultTooltipCollection());
        }

        public void SetUpTooltips(TooltipCollection collection) {
            tooltips = collection;
            tooltips.Initialize();
            hasTooltips = true;
        }

        /// <summary>
        /// Tooltips are hidden before the base call recycles a hidden row's cells, and added only
        /// after the base call has updated a shown row. The method is sealed, so subclasses cannot
        /// change this order.
        /// </summary>
        protected sealed override void CellVisibityChanged(EnhancedScrollerCellView cellView) {
            if (hasTooltips && !cellView.active) {
                tooltips.HideTooltipsFromParent(cellView.transform);
            }
            base.CellVisibityChanged(cellView);
            if(hasTooltips && cellView.active) {
                tooltips.AddElementsInParent(cellView.transform);
            }
        }

        protected virtual void OnDestroy() {
            if(hasTooltips) {
                tooltips.Dispose();
                tooltips = null;
                hasTooltips = false;
            }
        }
       
        public virtual void RegisterView() {
            if (hasTooltips) {
                tooltips.Register();
            }
        }

        public virtual void UnRegisterView() {
            if (hasTooltips) {
                tooltips.UnRegister();
            }
        }
    }
}
