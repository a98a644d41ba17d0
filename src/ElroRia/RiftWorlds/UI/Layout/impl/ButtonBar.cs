/*
 * An abstract bar of buttons built from a prefab whose resource path a subclass supplies. Awake
 * finds the ViewGroup on the same object and loads the prefab. AddButton spawns a copy, sets its
 * label and callback, and hands it to the group, which parents, shows, hides and recycles the
 * buttons.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Assets.Scripts.UI;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using UnityEngine;

namespace ElroRia.RiftWorlds.UI.Layout.impl
{
    public abstract class ButtonBar : BaseUI,IComponent,IView
    {
        private ViewGroup viewGroup;
        private AbstractButton buttonPrefab;

        protected ButtonBar()
        {
        }

        protected override void Awake()
        {
            base.Awake();
            this.viewGroup = this.gameObject.RequireComponent<ViewGroup>();
            // buttonPrefabPath is read during Awake, so the subclass must return a valid path by
            // then, and the asset needs an AbstractButton component.
            GameObject buttonPrefabObject = ResourceManager.Get<GameObject>(this.buttonPrefabPath);
            this.buttonPrefab = buttonPrefabObject.GetComponent<AbstractButton>();
        }


        public virtual void AddButton(string textId, GenericAction callback)
        {
            AbstractButton abstractButton = this.buttonPrefab.Spawn();
            abstractButton.SetLabel(textId);
            abstractButton.SetOverrideAction(callback);
            this.viewGroup.AddView(abstractButton);
        }


        public void ClearButtons()
        {
            this.viewGroup.ClearViews();
        }

        #region IView

        public virtual void Show()
        {
            this.SetVisible(true);
            this.viewGroup.Show();
        }

        public virtual void Hide()
        {
            this.SetVisible(false);
            this.viewGroup.Hide();
        }

        public virtual void OnAddedToViewport()
        {
        }

        /// <summary>
        /// Leaving the viewport hides and recycles every added button through ClearViews.
        /// </summary>
        public virtual void OnRemovedFromViewport()
        {
            this.ClearButtons();
        }

        #endregion

        #region IComponent members

        /// <summary>
        /// The explicit IComponent members return Unity's own transform and gameObject.
        /// </summary>
        UnityEngine.Transform IComponent.transform
        {
            get { return this.transform; }
        }

        UnityEngine.GameObject IComponent.gameObject
        {
            get { return this.gameObject; }
        }

        #endregion

        #region Abstract members

        protected abstract string buttonPrefabPath { get; }

        #endregion
    }
}
