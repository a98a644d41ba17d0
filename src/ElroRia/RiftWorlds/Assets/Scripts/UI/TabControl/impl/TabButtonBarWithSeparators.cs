/*
 * Adds separator objects between tab buttons. In the child order, buttons sit at even positions
 * and separators at odd positions. Before each AddButton, every separator is returned to the pool,
 * so the base class can place the button at a sibling index equal to its list index. Separators
 * are then rebuilt, one between each pair of buttons. RemoveButton recycles the separator stored
 * at the same index, if one exists.
 */
using System.Collections.Generic;

using UnityEngine;

using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;

using ElroRia.RiftWorlds.Assets.Scripts.UI.TabControl.api;

using ElroRia.RiftWorlds.Helpers.Pooling;

using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI.TabControl.impl
{
    public abstract class TabButtonBarWithSeparators : BaseTabButtonBar
    {
        /// <summary>
        /// Loaded in Awake after the base class has loaded the button prefab.
        /// </summary>
        protected GameObject separatorPrefab;
        private List<GameObject> separators;

        protected abstract string separatorPrefabPath { get; }

        protected override void Awake()
        {
            base.Awake();

            separatorPrefab = ResourceManager.Get<GameObject>(separatorPrefabPath);
            separators = new List<GameObject>();
        }

        public override void AddButton(int index, string title, ITabContext tabContext)
        {
            // With the separators gone, the button's sibling index equals its list index, which
            // the base AddButton relies on.
            RemoveSeparators();
            base.AddButton(index, title, tabContext);
            AddSeparators();
        }

        public override void RemoveButton(int index)
        {
            base.RemoveButton(index);
            // There are one fewer separators than buttons. Removing the last button finds no
            // separator at its index and leaves the list unchanged.
            if (separators.IsValidIndex(index))
            {
                var separator = separators[index];
                separators.RemoveAt(index);
                separator.Recycle();
            }
        }

        private void AddSeparators()
        {
            // Positions 1, 3, 5 and so on fall between buttons. For 3 buttons this gives button,
            // separator, button, separator, button.
            var i = 1;
            for (int tabIndex = 1; tabIndex < buttonList.Count; tabIndex++)
            {
                var separator = separatorPrefab.Spawn();
                separator.transform.SetParent(transform, false);
                separator.transform.SetSiblingIndex(i);
                separators.Add(separator);

                i += 2;
            }
        }

        /// <summary>
        /// Leaves the separators list empty, so AddSeparators can rebuild it from scratch.
        /// </summary>
        private void RemoveSeparators()
        {
            for (int i = 0; i < separators.Count; i++)
            {
                separators[i].Recycle();
            }
            separators.Clear();
        }
    }
}
