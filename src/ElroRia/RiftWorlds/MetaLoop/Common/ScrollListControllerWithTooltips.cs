/*
 * Attaches an optional tooltip collection to a list controller. Until SetUpTooltips runs,
 * hasTooltips is false and every hook below does nothing. Once it is set, cell visibility changes
 * hide or collect tooltips under the cell's transform, and the collection is registered,
 * unregistered and disposed along with the view.
 */
namespace ElroRia.RiftWorlds.MetaLoop.Common {
    using Assets.Scripts.MetaLoop.Common.Tooltips.Collections;
    using EnhancedUI.EnhancedScroller;
    using UnityEngine;

    /// <summary>
    /// IMPORTANT: TooltipView has to be inside cellview in order enable tooltip functionality for cell items 
    /// </summary>
    public class ScrollListControllerWithTooltips<T> : ScrollListController<T> {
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
        /// Hides a cell's tooltips before the base notifies the cell that it became inactive, and
        /// adds them after the cell is notified that it became active.
        /// </summary>
        protected sealed override void OnCellVisibilityChanged(EnhancedScrollerCellView cellView) {
            if (hasTooltips && !cellView.active) {
                tooltips.HideTooltipsFromParent(cellView.transform);
            }
            base.OnCellVisibilityChanged(cellView);
            if(hasTooltips && cellView.active) {
                tooltips.AddElementsInParent(cellView.transform);
            }
        }

        /// <summary>
        /// Disposing also clears the flag, so later visibility or register calls skip the released
        /// collection.
        /// </summary>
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
