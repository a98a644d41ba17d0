/*
 * Holds one view per tab in tab order and keeps at most one of them visible. AddPanel parents each
 * panel under this container, tells it that it was added, and hides it. ShowPanel hides the active
 * panel and shows the one at the given index. RemovePanel and OnDestroy hide panels and tell them
 * that they were removed.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;
using ElroRia.RiftWorlds.UI;
using ElroRia.RiftWorlds.Assets.Scripts.UI.TabControl.api;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI.TabControl.impl
{
    public class BaseTabPanelContainer : BaseUI, ITabPanelContainer
    {
        private List<IView> panelList;

        /// <summary>
        /// The panel currently shown, or null. It is the only panel ShowPanel hides before showing
        /// another.
        /// </summary>
        private IView activePanel;

        protected override void Awake()
        {
            base.Awake();

            panelList = new List<IView>();
        }

        /// <summary>
        /// Every panel that is still held gets the same hide-and-removed calls as RemovePanel, so
        /// none is left without its removal notice.
        /// </summary>
        private void OnDestroy()
        {
            for (var i = 0; i < panelList.Count; i++)
            {
                var panel = panelList[i];
                panel.Hide();
                panel.OnRemovedFromViewport();
            }
            panelList.Clear();
        }

        /// <summary>
        /// The panel takes the index of its tab, so the panels keep the tab order.
        /// </summary>
        public void AddPanel(int index, IView panel)
        {
            // A List insert throws if the index is above Count. TabController clamps the index
            // before calling this.
            this.panelList.Insert(index, panel);
            // Passing false keeps the panel's local layout values instead of its world position.
            panel.transform.SetParent(transform, false);
            panel.OnAddedToViewport();
            // Panels start hidden, and only ShowPanel makes one visible.
            panel.Hide();
        }

        public void RemovePanel(int index)
        {
            if (panelList.IsValidIndex(index))
            {
                var panel = panelList[index];
                panel.Hide();
                panel.OnRemovedFromViewport();

                // This is cleared so that a later ShowPanel does not call Hide on a panel that has
                // already been removed.
                if(panel == activePanel)
                {
                    activePanel = null;
                }

                panelList.RemoveAt(index);
            }
        }

        public void ShowPanel(int index)
        {
            if (panelList.IsValidIndex(index))
            {
                if (activePanel != null)
                {
                    activePanel.Hide();
                }

                var panel = panelList[index];
                panel.Show();
                activePanel = panel;
            }
        }
    }
}
