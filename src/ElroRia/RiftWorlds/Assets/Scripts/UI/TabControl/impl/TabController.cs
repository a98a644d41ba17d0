/*
 * Keeps a tab button bar and a panel container in step by tab index, and owns the selected index
 * and the tab count. Adds, removes and selections always go to the bar first, then to the
 * container. Clicks on the bar come back through OnTabSelected, which only updates the index and
 * the shown panel, because the bar has already highlighted the button. SelectedIndex is -1 while
 * nothing is selected. Inserts and removals shift it so that it keeps pointing at the same tab
 * where possible.
 */
using UnityEngine;

using ElroRia.RiftWorlds.Assets.Scripts.UI.TabControl.api;

using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI.TabControl.impl
{
    public class TabController
    {
        /// <summary>
        /// -1 means no tab is selected. This is the state after construction, after removing the
        /// last tab, and while every added tab is disabled.
        /// </summary>
        public int SelectedIndex { get; private set; }
        public int TabCount { get; private set; }

        private readonly ITabButtonBar buttonBar;
        private readonly ITabPanelContainer panelContainer;

        public TabController(ITabButtonBar buttonBar, ITabPanelContainer panelContainer)
        {
            this.TabCount = 0;
            this.SelectedIndex = -1;

            this.buttonBar = buttonBar;
            // Clicks on the bar call OnTabSelected with the clicked index.
            buttonBar.OnTabSelected += OnTabSelected;

            this.panelContainer = panelContainer;
        }

        /// <summary>
        /// Removes the click handler from the bar when the controller is finalized.
        /// </summary>
        ~TabController()
        {
            ITabButtonBar temp = buttonBar;
            temp.OnTabSelected -= OnTabSelected;
        }

        /// <summary>
        /// Appends at the end and returns the index the new tab received.
        /// </summary>
        public int AddTab(string title, IView panel, ITabContext tabContext = null)
        {
            var index = this.TabCount;
            AddTab(index, title, panel, tabContext);
            return index;
        }

        public void AddTab(int index, string title, IView panel, ITabContext tabContext = null)
        {
            // Out-of-range positions are clamped. With 2 tabs, 5 becomes 2 and -1 becomes 0.
            index = Mathf.Clamp(index, 0, TabCount);

            // The count is raised before SelectTab runs, because IsValidIndex checks against
            // TabCount.
            this.TabCount++;
            
            if (tabContext == null)
            {
                tabContext = new NullTabContext();
            }

            this.buttonBar.AddButton(index, title, tabContext);
            this.panelContainer.AddPanel(index, panel);

            // The first enabled tab added is selected automatically. Otherwise, an insert at or
            // before the selection moves it up by one. For example, selected 1 with an insert at 0
            // becomes 2.
            if(SelectedIndex < 0 && !tabContext.IsDisabled)
            {
                SelectTab(index);
            }
            else if (this.SelectedIndex >= index)
            {
                this.SelectedIndex++;
            }
        }

        public void RemoveTab(int index)
        {
            if(IsValidIndex(index))
            {
                this.TabCount--;
            
                this.buttonBar.RemoveButton(index);
                this.panelContainer.RemovePanel(index);

                // The selected tab moved down by one position. SelectTab then receives the same
                // index as SelectedIndex, so it does nothing, and the bar and container keep the
                // same button and panel.
                if (this.SelectedIndex > index)
                {                
                    this.SelectedIndex--;
                    SelectTab(this.SelectedIndex);
                }
                else if(this.SelectedIndex == index)
                {
                    // If the removed tab was the last one, the selection falls back to the new
                    // last tab. For example, with 4 tabs and 3 selected, removing 3 selects 2.
                    if (TabCount > 0)
                    {
                        if (this.SelectedIndex >= this.TabCount)
                        {
                            this.SelectedIndex--;
                        }
                    }
                    else
                    {
                        this.SelectedIndex = -1;
                    }

                    var indexToSelect = this.SelectedIndex;
                    // Resetting to -1 lets SelectTab pass its index-changed check, so the bar and
                    // container are updated. With no tabs left, -1 is invalid and nothing is
                    // selected.
                    this.SelectedIndex = -1;
                    SelectTab(indexToSelect);
                }
            }
        }

        public void ClearTabs()
        {
            while(TabCount > 0)
            {
                // Always removes the first tab, so the remaining tabs shift down until the count
                // reaches 0.
                RemoveTab(0);
            }
        }

        public void SelectTab(int index)
        {
            // Reselecting the current tab or passing an out-of-range index changes nothing.
            if (index != SelectedIndex && IsValidIndex(index))
            {
                this.SelectedIndex = index;
                this.buttonBar.SelectButton(index);
                this.panelContainer.ShowPanel(index);
            }
        }

        private bool IsValidIndex(int index)
        {
            return  index >= 0 &&
                    index < TabCount;
        }

        private void OnTabSelected(int tabIndex)
        {
            // Ignored when the clicked tab is already selected, so the panel is not shown again.
            if(tabIndex != SelectedIndex)
            {
                this.SelectedIndex = tabIndex;
                panelContainer.ShowPanel(tabIndex);
            }
        }
    }
}
