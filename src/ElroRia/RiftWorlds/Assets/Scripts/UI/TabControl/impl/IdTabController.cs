/*
 * Addresses tabs by a caller-chosen id instead of by position, on top of TabController. It keeps a
 * list of ids parallel to the tab positions: every add, remove and clear changes both the ids and
 * the TabController in step. SelectedId is re-read from TabController.SelectedIndex after each
 * change, because inserts and removals can shift the selected index. Each id can appear only once.
 */
using System.Collections.Generic;

using UnityEngine;

using ElroRia.RiftWorlds.Assets.Scripts.UI.TabControl.api;

using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI.TabControl.impl
{
    public class IdTabController<TIdType>
    {
        public TIdType SelectedId { get; private set; }

        public int TabCount { get { return tabControl.TabCount; } }

        private readonly List<TIdType> ids;
        private readonly TabController tabControl;

        public IdTabController(ITabButtonBar buttonBar, ITabPanelContainer panelContainer)
        {
            ids = new List<TIdType>();
            tabControl = new TabController(buttonBar, panelContainer);
        }

        public void AddTab(TIdType id, string title, IView panel)
        {
            // TabCount + 1 is beyond the last position. TabController clamps it to TabCount and
            // the id insert clamps it to ids.Count, so the tab is appended. For example, with 2
            // tabs both become 2.
            AddTab(this.TabCount + 1, id, title, panel);
        }

        public void AddTab(int index, TIdType id, string title, IView panel)
        {
            // An id that is already present is ignored, and no tab is added.
            if (!ids.Contains(id))
            {
                tabControl.AddTab(index, title, panel);
                // The id is inserted at the same position as the tab, clamped like the tab index, so
                // ids and tab positions stay aligned.
                ids.Insert(Mathf.Clamp(index, 0, ids.Count), id);
                // SelectedIndex may have moved. Inserting at or before the selected tab increments
                // it, and the first enabled tab becomes selected.
                SelectedId = ids[tabControl.SelectedIndex];
            }
        }

        public void RemoveTab(TIdType id)
        {
            var index = ids.IndexOf(id);
            if(index >= 0)
            {
                // The id is removed before the tab. Both use the same index, so the lists stay
                // aligned after the removal.
                ids.RemoveAt(index);
                tabControl.RemoveTab(index);
                // TabController may have moved the selection to a neighbour, or set it to -1 when
                // no tabs remain. SelectedId then becomes the default value.
                SelectedId = tabControl.SelectedIndex >= 0 ? ids[tabControl.SelectedIndex] : default(TIdType);
            }
        }

        public void ClearTabs()
        {
            ids.Clear();
            // TabController removes tabs from the front one by one. The id list has already been
            // emptied in one step.
            tabControl.ClearTabs();
            SelectedId = default(TIdType);
        }

        public void SelectTab(TIdType id)
        {
            int index = ids.IndexOf(id);
            if(index >= 0)
            {
                // An unknown id changes nothing.
                this.SelectedId = id;
                tabControl.SelectTab(index);
            }
        }

        public void SelectTabByIndex(int index)
        {
            // SelectedId follows the index that TabController actually selected.
            tabControl.SelectTab(index);
            SelectedId = tabControl.SelectedIndex >= 0 ? ids[tabControl.SelectedIndex] : default(TIdType);
        }
    }
}
