/*
 * Holds the tooltip groups a subclass adds in Initialize and forwards each collection-wide call to
 * every group in the order they were added. Until Initialize has run, every forwarding method
 * loops over an empty list and does nothing.
 */
using System.Collections.Generic;

using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Groups;

using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Collections
{
    public abstract class TooltipCollection
    {
        private readonly List<AbstractTooltipGroup> tooltips = new List<AbstractTooltipGroup>();

        public abstract void Initialize();

        protected void AddGroup(AbstractTooltipGroup group)
        {
            tooltips.Add(group);
        }

        /// <summary>
        /// Drops the groups' elements but keeps the groups themselves, unlike Dispose.
        /// </summary>
        public void ClearAll()
        {
            for (int i = 0; i < tooltips.Count; i++)
                tooltips[i].ClearElements();
        }

        public void AddElementsInParent(Transform transform)
        {
            for (int i = 0; i < tooltips.Count; i++)
                tooltips[i].AddElementsInParent(transform);
        }

        public void HideTooltipsFromParent(Transform parent)
        {
            for (int i = 0; i < tooltips.Count; i++)
                tooltips[i].HideTooltipsFromParent(parent);
        }

        public void Register()
        {
            for (int i = 0; i < tooltips.Count; i++)
                tooltips[i].Register();
        }

        public void UnRegister()
        {
            for (int i = 0; i < tooltips.Count; i++)
                tooltips[i].UnRegister();
        }

        public void HideAll(bool instant)
        {
            for (int i = 0; i < tooltips.Count; i++)
                tooltips[i].HideTooltips(instant);
        }

        /// <summary>
        /// Disposes each group and then empties the list, so every method afterwards does nothing
        /// until Initialize runs again.
        /// </summary>
        public void Dispose()
        {
            for (int i = 0; i < tooltips.Count; i++)
                tooltips[i].Dispose();

            tooltips.Clear();
        }
    }
}
