/*
 * Abstract base for panels that provide a rune collection. Show first has the subclass refresh its
 * data through UpdateViewData and only then activates the GameObject, so the panel does not appear
 * with stale content. Hide only deactivates the GameObject. Subclasses also state which sort
 * category applies to their runes.
 */
namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.impl
{
    using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
    using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
    using ElroRia.RiftWorlds.UI;

    using HeroDetails.Runes.api;
    using HeroDetails.Runes.Helpers;
    using System.Collections.Generic;
    using UnityEngine;

    public abstract class BaseRuneCollectionSelectionPanel : BaseUI, IRuneCollectionProvider
    {
        public GenericAction<IList<RuneVO>> OnRuneCollectionUpdated { get; set; }

        protected BaseRuneCollectionSelectionPanel()
        {
        }

        public abstract RuneSortCategories SortCategory { get; }

        public virtual void Show()
        {
            UpdateViewData();
            gameObject.SetActive(true);
        }

        public virtual void Hide()
        {
            gameObject.SetActive(false);
        }

        protected abstract void UpdateViewData();
    }
}
