/*
 * Extends the shared view lifecycle with a dialog name, per-dialog runtime state and shared canvas
 * components. The name assigned in SetContext keys every read and write to RuntimeStateService, so
 * it must be set before those helpers are used. Shared components are added by id through
 * DialogComponentManager onto UICanvas and tracked in usedComponents. Show, hide and get act only
 * on tracked ids. Open configures the components before the base open runs. Close and Hide both
 * remove every tracked component before their base versions run.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Services;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.Assertions;

namespace ElroRia.RiftWorlds.MetaLoop.WM
{
    /// <summary>
    ///     Base component of an IWindowView. Must be attached to the prefab.
    /// </summary>
    /// <remarks>
    ///     Implemented Methods link to certain events of the window closing transaction, as shown:
    ///     Window requested for close -> ViewClosing() -> Delete Prefab.
    /// </remarks>
    public abstract class BaseDialog : AbstractUIView
    {
        public DialogNames DialogName { get; private set; }
        
        /// <summary>
        /// Ids added through AddSharedComponent since the last cleanup. The list is created in
        /// SetupDialog, which the base Awake calls, so these helpers need Awake to have run.
        /// </summary>
        private List<DialogComponentTypes> usedComponents;

        protected override void SetupDialog()
        {
            usedComponents = new List<DialogComponentTypes>();
            base.SetupDialog();
        }

        /// <summary>
        ///     Optionally overwrite this method to configure shared components.
        /// </summary>
        protected virtual void ConfigureSharedComponents() { }

        /// <summary>
        /// Components are configured before base.Open, so they already exist when Register and the
        /// view initialization callbacks run.
        /// </summary>
        public override void Open()
        {
            ConfigureSharedComponents();
            base.Open();
        }

        public override void Close()
        {
            CleanSharedComponents();
            base.Close();
        }

        /// <summary>
        /// Hide also removes the components, so when a hidden dialog is opened again,
        /// ConfigureSharedComponents adds them back.
        /// </summary>
        public override void Hide()
        {
            CleanSharedComponents();
            base.Hide();
        }

        /// <summary>
        /// The context is set first, which fires OnContextChanged. DialogName is assigned only
        /// after that, so inside the callback it still holds the previous name.
        /// </summary>
        public void SetContext(TransitionContext newContext, DialogNames name)
        {
            SetContext(newContext);
            DialogName = name;
        }

        protected void SetRuntimeState(BaseRuntimeState newRuntimeState)
        {
            ServiceRegistry.Get<RuntimeStateService>().SetRuntimeState(DialogName, newRuntimeState);
        }
        protected void ClearRuntimeState()
        {
            ServiceRegistry.Get<RuntimeStateService>().ClearRuntimeState(DialogName);
        }
        protected bool RuntimeStateExists()
        {
            return ServiceRegistry.Get<RuntimeStateService>().RuntimeStateExists(DialogName);
        }
        protected T GetRuntimeState<T>() where T : BaseRuntimeState
        {
            // Returns null both when no state is stored and when the stored state has another
            // type; only the second case is logged.
            var rs = ServiceRegistry.Get<RuntimeStateService>().GetRuntimeState(DialogName);
            if (rs != null)
            {
                if (rs is T casted)
                {
                    return casted;
                }
                else
                {
                    Log.Warning(LogCategory.UI, 2, "Cannot recognise runtimeState! Type is " + rs.GetType() + " but wanted " + typeof(T));
                }
            }
            return null;
        }
        
        /// <summary> Adds a shared component by id to this dialog's canvas, once per id.</summary>
        protected void AddSharedComponent(DialogComponentTypes componentId, bool onTop = true)
        {
            // Duplicates are ignored with a warning, so each id is added to the canvas at most
            // once until the next cleanup.
            if (usedComponents.Contains(componentId))
            {
                Debug.LogWarning("Cannot add the same component twice!");
                return;
            }

            usedComponents.Add(componentId);
            DialogComponentManager.Instance.AddComponent(componentId, UICanvas, onTop);
        }

        protected void ShowSharedComponent(DialogComponentTypes componentId)
        {
            if (usedComponents.Contains(componentId))
            {
                DialogComponentManager.Instance.ShowComponent(componentId);
            }
            else
            {
                Log.Warning(LogCategory.UI, 2, "Attempting to show an unregistered component! " + componentId);
            }
        }

        protected void HideSharedComponent(DialogComponentTypes componentId)
        {
            if (usedComponents.Contains(componentId))
            {
                DialogComponentManager.Instance.HideComponent(componentId);
            }
            else
            {
                Log.Warning(LogCategory.UI, 2, "Attempting to hide an unregistered component! " + componentId);
            }
        }
        
        protected T GetSharedComponent<T>(DialogComponentTypes componentId)
        {
            if (!usedComponents.Contains(componentId))
            {
                // For an id that is not tracked, the default of T is returned (null for reference
                // types), and unlike show and hide, nothing is logged.
                return default;
            }

            return DialogComponentManager.Instance.GetDialogComponent<T>(componentId);
        }

        private void CleanSharedComponents()
        {
            // Removal is skipped when no manager instance exists, but the id list is still cleared
            // below.
            if (MonoSingleton<DialogComponentManager>.HasInstance)
            {
                // Walks the list from the end, so components are removed in the reverse order of
                // their addition.
                for (var x = usedComponents.Count - 1; x >= 0; --x)
                {
                    DialogComponentManager.Instance.RemoveComponent(usedComponents[x], UICanvas);
                }                
            }

            usedComponents.Clear();
        }

    }
}
