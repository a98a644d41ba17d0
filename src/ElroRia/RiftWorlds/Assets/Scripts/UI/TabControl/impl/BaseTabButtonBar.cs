/*
 * Turns tab data into a row of pooled button instances and reports clicks on them as tab indices.
 * Awake loads one button prefab from the path that the subclass supplies, so it must run before
 * any AddButton call. AddButton spawns a copy of that prefab, places it as a child at the sibling
 * index matching its list index, and wires its click to OnTabButtonSelected. A click highlights
 * the button through SelectButton and then fires OnTabSelected with the button's current index.
 * TabController listens to OnTabSelected.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Assets.Scripts.UI.TabControl.api;
using System.Collections.Generic;

using ElroRia.RiftWorlds.Assets.Scripts.UI.TabControl.api;

using ElroRia.RiftWorlds.RiftWorldsClient.Localization.VOs;

using ElroRia.RiftWorlds.UI;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;

using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI.TabControl.impl
{
    public abstract class BaseTabButtonBar : BaseUI, ITabButtonBar
    {
        public GenericAction<int> OnTabSelected { get; set; }

        protected ITabButton buttonPrefab { get; private set; }
        protected List<ITabButton> buttonList { get; private set; }
        protected ITabButton selectedButton { get; private set; }

        /// <summary>
        /// Resource path of the prefab. The prefab must carry an ITabButton component, or
        /// buttonPrefab is null.
        /// </summary>
        protected abstract string buttonPrefabPath { get; }

        protected override void Awake()
        {
            base.Awake();

            var go = ResourceManager.Get<GameObject>(buttonPrefabPath);
            buttonPrefab = go.GetComponent<ITabButton>();
            buttonList = new List<ITabButton>();
        }

        public virtual void AddButton(int index, string title, ITabContext tabContext)
        {
            // Takes an instance from the pool instead of instantiating a new one. RemoveButton
            // returns it to the pool.
            var tab = buttonPrefab.gameObject.Spawn().GetComponent<ITabButton>();
            LocalizableText locTitle = new LocalizableText(title);
            tab.SetLabel(locTitle);
            tab.transform.SetParent(transform, false);
            // The sibling position matches the list position only while the bar has no other
            // children. TabButtonBarWithSeparators removes its separators first for this reason.
            tab.transform.SetSiblingIndex(index);
            // The lambda captures the button, not the index. The index is looked up on click, so
            // it stays correct after earlier tabs are inserted or removed.
            tab.SetOverrideAction(() => { OnTabButtonSelected(tab); });

            this.buttonList.Insert(index, tab);

            SetupButton(tab, tabContext);
        }

        public virtual void RemoveButton(int index)
        {
            if (buttonList.IsValidIndex(index))
            {
                var tab = buttonList[index];
                // The click action is cleared before recycling, so a reused pooled instance does
                // not call back into this bar.
                tab.ResetOverrideAction();
                tab.gameObject.Recycle();
                buttonList.RemoveAt(index);
            }
        }

        /// <summary>
        /// An invalid index is ignored. Otherwise the previous highlight is removed before the new
        /// one is set, so at most one button is highlighted.
        /// </summary>
        public void SelectButton(int index)
        {
            if (buttonList.IsValidIndex(index))
            {
                if (selectedButton != null)
                {
                    selectedButton.RemoveHighlight();
                }

                var tab = buttonList[index];
                tab.Highlight();
                selectedButton = tab;
            }
        }

        /// <summary>
        /// Empty hook for subclasses to apply the tab context, for example a disabled state.
        /// </summary>
        protected virtual void SetupButton(ITabButton button, ITabContext tabContext)
        {

        }

        private void OnTabButtonSelected(ITabButton button)
        {
            // The index is looked up on the live list at click time.
            var index = this.buttonList.IndexOf(button);
            SelectButton(index);
            OnTabSelected.Fire(index);
        }
    }
}
