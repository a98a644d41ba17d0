/*
 * Keeps an ordered list of child BaseUI views and parents each added view under itself. Views are
 * hidden and recycled when they are removed or cleared. Show and Hide only toggle the group's own
 * visibility, and Show is virtual so subclasses can animate.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;
using UnityEngine;

namespace ElroRia.RiftWorlds.UI.Layout.impl
{
    public class ViewGroup : BaseUI, IComponent,IView
    {
        protected List<BaseUI> views = new List<BaseUI>();

        protected bool isVisible
        {
            get { return this.gameObject.activeSelf; }
        }


        public void AddView(BaseUI view)
        {
            this.views.Add(view);

            // Passing false keeps the view's local position, rotation and scale rather than its
            // world placement. A view already in the list is added again.
            view.transform.SetParent(this.transform, false);
        }

        public void AddViews(IList<BaseUI> views)
        {
            // The parameter shadows the views field; each item still goes through AddView into the
            // field.
            for (int i = 0; i < views.Count; i++)
            {
                this.AddView(views[i]);
            }
        }

        public void RemoveView(BaseUI view)
        {
            var index = this.views.IndexOf(view);
            // A view that is not in the group is ignored and left as it is.
            if (index >= 0)
            {
                view.SetVisible(false);
                view.Recycle();
                this.views.RemoveAt(index);
            }
        }

        public void ClearViews()
        {
            for (int i = 0; i < this.views.Count; i++)
            {
                BaseUI ui = views[i];
                ui.SetVisible(false);
                ui.Recycle();
            }

            this.views.Clear();
        }

        #region IView

        public virtual void Show()
        {
            this.SetVisible(true);
        }

        public void Hide()
        {
            this.SetVisible(false);
        }

        public void OnAddedToViewport()
        {
        }

        public void OnRemovedFromViewport()
        {
            this.ClearViews();
        }

        #endregion

        #region IComponent

        UnityEngine.Transform IComponent.transform
        {
            get { return this.transform; }
        }

        UnityEngine.GameObject IComponent.gameObject
        {
            get { return this.gameObject; }
        }

        #endregion
    }
}
