using System.Collections.Generic;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI.impl
{
    /// <summary>
    /// Tabs known by id, made of the GenericBaseTabButtons below this object (ordered by their
    /// comparison) and the GenericTabPanels with the same ids. Selecting a tab marks its button,
    /// shows its panels and tells the tab-selected listeners.
    /// </summary>
    public class GenericTabControl<TIdType> : BaseUI
    {
        private static readonly EqualityComparer<TIdType> IdComparer = EqualityComparer<TIdType>.Default;

        private List<GenericBaseTabButton<TIdType>> tabButtons;
        private List<GenericTabPanel<TIdType>> tabPanels;
        private event GenericAction<TIdType> tabSelectedEvent;
        private bool hasSelectedTab;

        public TIdType SelectedId { get; private set; }

        /// <summary>
        /// The position of the tab that Start shows; the first tab unless a subclass sets it.
        /// </summary>
        protected int PreselectTabAtStartup { get; set; }

        protected override void Awake()
        {
            base.Awake();
            SetupTabControl();
        }

        /// <summary>
        /// Shows the tab at PreselectTabAtStartup, without telling the listeners, so the buttons
        /// that came awake deselected show the right tab.
        /// </summary>
        protected override void Start()
        {
            base.Start();
            if (PreselectTabAtStartup >= 0 && PreselectTabAtStartup < tabButtons.Count)
            {
                ShowTab(PreselectTabAtStartup, false);
            }
        }

        public void AddTabSelectedListener(GenericAction<TIdType> listener)
        {
            tabSelectedEvent += listener;
        }

        /// <summary>
        /// onClick tells a tap of the player apart from a selection from code; the buttons get it.
        /// </summary>
        public virtual void SelectTab(TIdType selectedId, bool onClick = false)
        {
            int index = GetTabIndex(selectedId);
            if (index < 0)
            {
                Log.Warning(LogCategory.UI, name + " has no tab " + selectedId);
                return;
            }

            ShowTab(index, onClick);
            tabSelectedEvent.Fire(selectedId);
        }

        protected List<GenericBaseTabButton<TIdType>> GetTabButtons()
        {
            SetupTabControl();
            return tabButtons;
        }

        /// <summary>
        /// The position of the tab with the id, or -1.
        /// </summary>
        protected int GetTabIndex(TIdType id)
        {
            SetupTabControl();
            for (int i = 0; i < tabButtons.Count; i++)
            {
                if (IdComparer.Equals(tabButtons[i].Id, id))
                {
                    return i;
                }
            }
            return -1;
        }

        private void SetupTabControl()
        {
            if (tabButtons != null)
            {
                return;
            }

            tabButtons = new List<GenericBaseTabButton<TIdType>>(GetComponentsInChildren<GenericBaseTabButton<TIdType>>(true));
            tabButtons.Sort();
            tabPanels = new List<GenericTabPanel<TIdType>>(GetComponentsInChildren<GenericTabPanel<TIdType>>(true));
            for (int i = 0; i < tabButtons.Count; i++)
            {
                GenericBaseTabButton<TIdType> button = tabButtons[i];
                button.AddPressedListener(() => OnTabButtonPressed(button));
            }
        }

        private void ShowTab(int index, bool onClick)
        {
            TIdType selectedId = tabButtons[index].Id;
            SelectedId = selectedId;
            hasSelectedTab = true;
            for (int i = 0; i < tabButtons.Count; i++)
            {
                tabButtons[i].Select(i == index, onClick);
            }
            for (int i = 0; i < tabPanels.Count; i++)
            {
                tabPanels[i].Select(IdComparer.Equals(tabPanels[i].Id, selectedId));
            }
        }

        /// <summary>
        /// A tap on the shown tab changes nothing.
        /// </summary>
        private void OnTabButtonPressed(GenericBaseTabButton<TIdType> button)
        {
            if (!hasSelectedTab || !IdComparer.Equals(button.Id, SelectedId))
            {
                SelectTab(button.Id, true);
            }
        }
    }
}
