/*
 * Scene-persistent singleton that owns exactly one instance of each shared dialog piece: title
 * bar, currency bars, and back, close and home buttons. Awake instantiates them once from
 * resources as hidden children of the manager. AddComponent moves an instance under a dialog
 * canvas, shows it and calls Reset then Register. RemoveComponent calls UnRegister and moves the
 * instance back under the manager. Because each type has a single instance, adding it to a second
 * dialog takes it away from the first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.UI;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;

namespace ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents
{
	public class DialogComponentManager : MonoSingleton<DialogComponentManager>
    {
        private Dictionary<DialogComponentTypes, GameObject> components;
        /// <summary>
        /// Guards LoadSharedComponents so the prefabs are instantiated only once per manager.
        /// </summary>
        private bool isLoaded;

        protected DialogComponentManager()
        {
            components = new Dictionary<DialogComponentTypes, GameObject>();
            isLoaded = false;
        }

        protected void Awake()
        {
            // Keeps the manager, and every component parented under it, alive across scene loads.
            DontDestroyOnLoad(this);
            LoadSharedComponents();
        }

        private void LoadSharedComponents()
        {
            if (!isLoaded)
            {
                LoadComponent(DialogComponentTypes.TitleBar, "Prefabs/MetaLoop/UI/TitleBar");
                LoadComponent(DialogComponentTypes.CurrencyBar, "Prefabs/MetaLoop/UI/CurrencyBars");
                LoadComponent(DialogComponentTypes.BackButton, "Prefabs/MetaLoop/UI/BackButton");
                LoadComponent(DialogComponentTypes.CloseButton, "Prefabs/MetaLoop/UI/CloseButton");
                LoadComponent(DialogComponentTypes.HomeButton, "Prefabs/MetaLoop/UI/HomeButton");

                isLoaded = true;
            }
        }

        private void LoadComponent(DialogComponentTypes componentTag, string path)
        {
            GameObject go = ResourceManager.Get<GameObject>(path);
            go = Instantiate(go);
            // Passing false keeps the prefab's local layout instead of its world position.
            go.transform.SetParent(transform, false);
            go.SetActive(false);
            components[componentTag] = go;
        }


        public void AddComponent(DialogComponentTypes componentId, Canvas dialog, bool onTop = true)
        {
            GameObject go = components[componentId];

            go.transform.SetParent(dialog.transform, false);
            if (!onTop)
            {
                // As the first sibling, the component is drawn behind the dialog's other content.
                go.transform.SetAsFirstSibling();
            }
            go.SetActive(true);
            var component = go.GetComponent<IDialogComponent>();
            // Reset runs before Register, so state left by the previous dialog is cleared before
            // the component registers again.
            component.Reset();
            component.Register();
        }

        public void RemoveComponent(DialogComponentTypes componentId, Canvas dialog)
        {
            GameObject go = components[componentId];
            IDialogComponent component = go.GetComponent<IDialogComponent>();
            component.UnRegister();
            go.transform.SetParent(transform, false);
            go.SetActive(false);
        }

        /// <summary>
        /// Show and Hide only toggle visibility; they neither move the component nor call Register
        /// or UnRegister.
        /// </summary>
        public void ShowComponent(DialogComponentTypes componentId)
        {
            GameObject go = components[componentId];
            go.SetActive(true);
        }

        public void HideComponent(DialogComponentTypes componentId)
        {
            GameObject go = components[componentId];
            go.SetActive(false);
        }

        public void RefreshAllEntries()
        {
            foreach (var dialogComponent in components)
            {
                GameObject go = dialogComponent.Value;
                // Passing true includes inactive children, so labels in hidden components are
                // refreshed too.
                var labels = go.transform.GetComponentsInChildren<BaseLabel>(true);
                for (var i = 0; i < labels.Length; i++)
                {
                    labels[i].Refresh();
                }
            }
        }

        public void UnMaskAllEntries()
        {
            foreach (var dialogComponent in components)
            {
                GameObject go = dialogComponent.Value;
                var propergraphs = go.transform.GetComponentsInChildren<Graphic>(true);
                for (var i = 0; i < propergraphs.Length; i++)
                {
                    propergraphs[i].raycastTarget = true;
                }
            }
        }

        internal T GetDialogComponent<T>(DialogComponentTypes component)
        {
            // An unknown type throws KeyNotFoundException from the dictionary.
            return components[component].GetComponent<T>();
        }
    }
}
