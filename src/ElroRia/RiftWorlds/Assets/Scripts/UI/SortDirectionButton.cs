/*
 * A button that toggles between ascending and descending sort on each press. It shows the
 * direction by flipping an arrow vertically and reports the new direction through
 * OnSortDirectionChanged.
 */
using System.ComponentModel;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI
{
    public class SortDirectionButton : Effect2Button, ISortDirectionSelector, ISortable
    {
        private Transform arrow;
        private ListSortDirection sortDirection = ListSortDirection.Descending;

        public SortDirectionButton()
        {
        }

        #region ISortDirectionSelector

        public GenericAction<ListSortDirection> OnSortDirectionChanged { get; set; }

        protected override void Awake()
        {
            base.Awake();
            arrow = this.GetUIComponent<Transform>("SortingArrow");
            // This runs after the arrow lookup, because the setter scales the arrow. It replaces
            // the field's Descending default, so a fresh button starts Ascending.
            SortDirection = ListSortDirection.Ascending;
        }

        public ListSortDirection SortDirection
        {
            get { return sortDirection; }
            set
            {
                sortDirection = value;
                Vector3 scale = arrow.localScale;
                // Ascending keeps y at 1 and descending mirrors it at -1. Setting this property
                // does not raise OnSortDirectionChanged.
                scale.y = sortDirection == ListSortDirection.Ascending ? 1 : -1;
                arrow.localScale = scale;
            }
        }
        #endregion
        #region IBaseButton

        public override void OnPressed()
        {
            // Example: Ascending becomes Descending, the arrow flips, and then listeners receive
            // Descending.
            SortDirection = sortDirection == ListSortDirection.Ascending
                ? ListSortDirection.Descending
                : ListSortDirection.Ascending;

            base.OnPressed();
            OnSortDirectionChanged.Fire(sortDirection);
        }

        #endregion
    }
}
