using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.Localization;
using ElroRia.RiftWorlds.RiftWorldsClient.Initialization.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Localization.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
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
    public abstract class AbstractUIView : BaseUI
    {
        protected Canvas UICanvas { get; private set; }
        private TransitionContext context;
        private bool registered;

        /// <summary>
        ///     Sealed. Remember to override SetupDialog to set your own references on awake.
        /// </summary>
        protected sealed override void Awake()
        {
            base.Awake();
            SetupDialog();
        }

        /// <summary>
        ///     Use it to Register to Channels or Buses.
        /// </summary>
        protected virtual void RegisterCore()
        {
        }

        /// <summary>
        ///     Use it to Register to Channels or Buses related to View Elements.
        /// </summary>
        protected virtual void RegisterView()
        {
        }

        /// <summary>
        ///     Use it to setup Elements from Core Data.
        /// </summary>
        protected virtual void InitializeViewFromCore()
        {
        }

        /// <summary>
        ///     Use to initialize asynchronous View elements.
        /// </summary>
        protected virtual void InitializeView()
        {
        }

        /// <summary>
        ///     Use it to De-register from CORE Channels.
        /// </summary>
        protected virtual void UnRegisterCore()
        {
        }

        /// <summary>
        ///     Use it to De-Register from View-Sourced Channels.
        /// </summary>
        protected virtual void UnRegisterView()
        {
        }

        /// <summary>
        ///     Called whenever the context was changed.
        /// </summary>
        protected virtual void OnContextChanged()
        {
        }

        /// <summary>
        ///     Method called before the dialog is deleted. WARNING: This may not be immediately called,
        ///     depending on whether the dialog closing was already initialized or not!
        /// </summary>
        protected virtual void ViewClosing()
        {
        }

        /// <summary>
        ///     Sets references to the prefab components.
        /// </summary>
        protected virtual void SetupDialog()
        {
            // The canvas is looked up by the name "UICanvas". The shared components in BaseDialog
            // are attached to it.
            UICanvas = this.GetUIComponent<Canvas>("UICanvas");
        }

        protected void Register()
        {
            // A second Register without an UnRegister in between only logs a warning, so listeners
            // are never added twice.
            if (registered)
            {
                Log.Warning(LogCategory.UI, 1, "Attempting to register dialog twice.");
                return;
            }

            registered = true;

            SignalRegistry.Get<ForceCurrentScreenDataReloadSignal>().AddListener(InitializeWindowView);
            SignalRegistry.Get<OnInitializationSequenceCompleteSignal>().AddListener
                (OnInitializationSequenceCompleteSignalReceived);
            SignalRegistry.Get<RefreshLocalizationSignal>().AddListener(OnLocalizationRefresh);

            RegisterCore();
            RegisterView();
        }

        protected void UnRegister()
        {
            SignalRegistry.Get<ForceCurrentScreenDataReloadSignal>().RemoveListener(InitializeWindowView);
            SignalRegistry.Get<OnInitializationSequenceCompleteSignal>().RemoveListener
                (OnInitializationSequenceCompleteSignalReceived);
            SignalRegistry.Get<RefreshLocalizationSignal>().RemoveListener(OnLocalizationRefresh);
            UnRegisterCore();
            UnRegisterView();
            // The flag is cleared last, so a later Open can register again.
            registered = false;
        }

        public virtual void Open()
        {
            // set dialog to active
            gameObject.SetActive(true);

            // Listeners are added before the first initialization, so a data reload or
            // init-complete signal that fires during Open still reaches this view.
            Register();
            
            // Core-driven setup runs now only if player data is already present. Otherwise it
            // waits for the initialization-complete signal.
            if (ServiceRegistry.Get<PlayerService>().IsCurrentPlayerDataAvailable())
            {
                // This also re-enables user interaction for the Dialog blocking source.
                InitializeWindowView();
            }

            InitializeView();

            // Labels are refreshed last, so they show the current language after the view has been
            // set up.
            OnLocalizationRefresh();
        }

        public virtual void Close()
        {
            // Listeners are removed before ViewClosing and the recycle, so a pooled instance
            // receives no signals while it is inactive.
            UnRegister();
            ViewClosing();
            // The object goes back to the pool rather than being destroyed, so every field must be
            // reset on the next Open.
            gameObject.Recycle();
        }

        public virtual void Hide()
        {
            // set dialog to inactive
            gameObject.SetActive(false);

            // Hide unregisters too. Open registers again, and that is only valid because
            // UnRegister clears the flag.
            UnRegister();
        }

        public void SetContext(TransitionContext newContext)
        {
            context = newContext;
            OnContextChanged();
        }

        /// <summary>
        ///     Returns the context with a certain type from the pool of contexts.
        /// </summary>
        public T GetContext<T>() where T : TransitionContext
        {
            // Returns null when there is no context or it is of a different type. Callers must
            // handle null.
            if (context != null)
            {
                if (context is T context1)
                {
                    return context1;
                }
            }

            return null;
        }

        protected void SetUserInteractionEnabled(bool enable)
        {
            // Every dialog uses the same Dialog source, so one dialog enabling interaction also
            // lifts a block set by another dialog.
            SignalRegistry<bool, BlockingSources>.Get<SetInteractiveSignal>().Dispatch(enable,
                BlockingSources.Dialog);
        }

        /// <summary>
        ///     Raises when the player initialization sequence is complete.
        /// </summary>
        /// <remarks>
        ///     This signal raises whenewer the player initialization sequence is complete.
        ///     This is a good place to initiate properties and behaviours afect by the player information.
        ///     Player informatino may have changed after a reconnection happens (but even in such a scenario this
        ///     signal raises again).
        /// </remarks>
        private void OnInitializationSequenceCompleteSignalReceived()
        {
            InitializeWindowView();
        }

        private void OnLocalizationRefresh()
        {
            BaseLabel[] uiElements = null;
            try
            {
                // The true argument includes inactive children, so hidden labels are localized
                // too.
                uiElements = GetComponentsInChildren<BaseLabel>(true);
            }
            catch (System.Exception)
            {
                Log.Error(LogCategory.UI, 5, "uiElements is null for Loca");
                return;
            }
            
            Debug.Log("Loca: Refreshing " + uiElements.Length + " elements.");

            for (var i = 0; i < uiElements.Length; i++)
            {
                var scoreElement = uiElements[i];
                scoreElement.Refresh();
            }
        }

        private void InitializeWindowView()
        {
            // Core data is applied before interaction is re-enabled, so the user can't act on
            // stale data.
            InitializeViewFromCore();
            SetUserInteractionEnabled(true);
        }
    }
}
