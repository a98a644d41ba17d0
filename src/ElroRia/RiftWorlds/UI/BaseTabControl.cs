using System.Collections.Generic;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;

namespace ElroRia.RiftWorlds.UI
{
    /// <summary>
    /// Tabs made of the BaseTabButtons and BaseTabPanels below this object: the n-th button (in
    /// hierarchy order) selects tab n, which marks the button, shows the panels whose TabId is n,
    /// hides the others and tells the tab-selected listeners. While WaitForTabSelectionSuccess is
    /// on, the change itself waits for UpdateState.
    /// </summary>
    public class BaseTabControl : BaseUI
    {
        private const int NoTab = -1;

        protected List<BaseTabButton> tabButtons;
        private List<BaseTabPanel> tabPanels;
        private event GenericAction<int> tabSelectedEvent;
        private int pendingTabId = NoTab;
        private int shownTabId = NoTab;

        /// <summary>
        /// The shown tab; the first one until a tab is selected, as the screens read it before
        /// they select their opening tab.
        /// </summary>
        public int SelectedId
        {
            get { return shownTabId != NoTab ? shownTabId : 0; }
        }

        /// <summary>
        /// On, a tab change is held until UpdateState tells whether it may happen, for listeners
        /// that must finish work (such as saving) before the tab may change.
        /// </summary>
        public bool WaitForTabSelectionSuccess { get; set; }

        protected override void Awake()
        {
            base.Awake();
            SetupTabControl();
        }

        /// <summary>
        /// Finds the tab buttons and panels and listens to the buttons. It runs once; subclasses
        /// call it themselves when they need tabButtons before this object's Awake.
        /// </summary>
        protected void SetupTabControl()
        {
            if (tabButtons != null)
            {
                return;
            }

            tabButtons = new List<BaseTabButton>(GetComponentsInChildren<BaseTabButton>(true));
            tabPanels = new List<BaseTabPanel>(GetComponentsInChildren<BaseTabPanel>(true));
            for (int i = 0; i < tabButtons.Count; i++)
            {
                int tabId = i;
                tabButtons[i].AddPressedListener(() => OnTabButtonPressed(tabId));
            }
        }

        public List<BaseTabButton> GetTabButtons()
        {
            SetupTabControl();
            return tabButtons;
        }

        public void AddTabSelectedListener(GenericAction<int> listener)
        {
            tabSelectedEvent += listener;
        }

        public void RemoveTabSelectedListener(GenericAction<int> listener)
        {
            tabSelectedEvent -= listener;
        }

        public void RemoveAllTabSelectedListeners()
        {
            tabSelectedEvent = null;
        }

        /// <summary>
        /// Selects a tab and tells the listeners, also when it is the shown tab. skipTransition
        /// changes the tab at once even while the control waits for the success of tab changes;
        /// playClickSound plays the tab button's tap sound.
        /// </summary>
        public void SelectTab(int tabId, bool skipTransition = false, bool playClickSound = false)
        {
            SetupTabControl();
            if (tabId < 0 || tabId >= tabButtons.Count)
            {
                Log.Warning(LogCategory.UI, name + " has no tab " + tabId);
                return;
            }

            if (playClickSound)
            {
                tabButtons[tabId].PlayClickSound();
            }

            if (WaitForTabSelectionSuccess && !skipTransition)
            {
                pendingTabId = tabId;
            }
            else
            {
                ShowTab(tabId);
            }

            // A held change is told too, so the listeners can decide it.
            tabSelectedEvent.Fire(tabId);
        }

        /// <summary>
        /// Ends a held tab change: with success the chosen tab is shown, otherwise the current one
        /// stays.
        /// </summary>
        public void UpdateState(bool selectionSucceeded)
        {
            if (pendingTabId == NoTab)
            {
                return;
            }

            int tabId = pendingTabId;
            pendingTabId = NoTab;
            if (selectionSucceeded)
            {
                ShowTab(tabId);
            }
        }

        /// <summary>
        /// A tap on the shown tab changes nothing. The button has played its tap sound itself.
        /// </summary>
        private void OnTabButtonPressed(int tabId)
        {
            if (tabId == shownTabId && pendingTabId == NoTab)
            {
                return;
            }

            SelectTab(tabId);
        }

        private void ShowTab(int tabId)
        {
            shownTabId = tabId;
            pendingTabId = NoTab;
            for (int i = 0; i < tabButtons.Count; i++)
            {
                tabButtons[i].SetSelected(i == tabId);
            }
            for (int i = 0; i < tabPanels.Count; i++)
            {
                tabPanels[i].SetVisible(tabPanels[i].TabId == tabId);
            }
        }
    }
}
