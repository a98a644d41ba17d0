/*
 * Persistent window manager driven by signals. Awake subscribes its handlers for opening dialogs,
 * closing dialogs, opening popups, showing messages and changing scenes. Dialogs and popups live
 * in two lists whose last element is the topmost view. Every path that opens something calls
 * BlockInput before changing the view. A scene change first clears both lists, then runs the
 * preload and the scene load inside a coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Assets.Scripts.Loading;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.MetaLoop.Tutorial;
using ElroRia.RiftWorlds.MetaLoop.WM;
using ElroRia.RiftWorlds.RiftWorldsClient.Application.Enum;
using ElroRia.RiftWorlds.RiftWorldsClient.Application.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager
{
    /// <summary>
    /// The window manager. It opens dialogs and popups by name from their prefabs, keeps the stack of open
    /// dialogs (back closes the top one and opens the one below again, past a battle's result), and changes
    /// scenes, preloading what a scene needs (ScenePreloader) before it loads. A dialog opened is a tutorial
    /// hook. Input is blocked while a view opens; the view lifts the block once it shows the player's data.
    /// </summary>
    public class UIManager : MonoBehaviour
    {
        /// <summary>
        /// The last entry is the top dialog. Each container holds the dialog together with the
        /// prefab it was spawned from.
        /// </summary>
        private readonly List<DialogContainer> dialogStack = new List<DialogContainer>();
        /// <summary>
        /// The last entry is the current popup. An entry leaves the list only through the
        /// OnPopupClosed callback.
        /// </summary>
        private readonly List<BasePopup> popups = new List<BasePopup>();
        /// <summary>
        /// Registered in Awake and unregistered in OnDestroy.
        /// </summary>
        private readonly InteractionBlockController interactionBlockController = new InteractionBlockController();

        public static UIManager Instance { get; private set; }

        /// <summary>
        /// Exposes the live list itself, not a copy.
        /// </summary>
        public IList<DialogContainer> DialogStack
        {
            get { return dialogStack; }
        }

        /// <summary>
        /// Returns null when no dialog is open.
        /// </summary>
        public BaseDialog CurrentDialog
        {
            get { return dialogStack.Count > 0 ? dialogStack[dialogStack.Count - 1].BaseDialog : null; }
        }

        public BasePopup CurrentPopup
        {
            get { return popups.Count > 0 ? popups[popups.Count - 1] : null; }
        }

        /// <summary>
        /// Set in Awake from the active scene's name, and afterwards by LoadScene once a scene has
        /// finished loading.
        /// </summary>
        public SceneNames CurrentSceneState { get; private set; }

        /// <summary>
        /// The last UIManager to wake becomes Instance. DontDestroyOnLoad keeps this object, its
        /// signal listeners and its coroutines alive across scene loads.
        /// </summary>
        private void Awake()
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            SceneNames scene;
            // A scene named after a SceneNames member, such as "Home", maps to that member; any
            // other name gives None.
            CurrentSceneState = Enum.TryParse(SceneManager.GetActiveScene().name, out scene) ? scene : SceneNames.None;

            interactionBlockController.Register();
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().AddListener(OpenDialog);
            SignalRegistry.Get<CloseDialogSignal>().AddListener(CloseDialog);
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().AddListener(OpenPopup);
            SignalRegistry<PopupDataVO>.Get<ShowPopupSignal>().AddListener(ShowMessage);
            SignalRegistry<SceneNames, TransitionContext>.Get<OpenSceneSignal>().AddListener(OpenScene);
        }

        /// <summary>
        /// Removes exactly the listeners Awake added, so no signal reaches a destroyed manager.
        /// </summary>
        private void OnDestroy()
        {
            interactionBlockController.UnRegister();
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().RemoveListener(OpenDialog);
            SignalRegistry.Get<CloseDialogSignal>().RemoveListener(CloseDialog);
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().RemoveListener(OpenPopup);
            SignalRegistry<PopupDataVO>.Get<ShowPopupSignal>().RemoveListener(ShowMessage);
            SignalRegistry<SceneNames, TransitionContext>.Get<OpenSceneSignal>().RemoveListener(OpenScene);
            // Instance is cleared only if it still points here, so a newer manager is not lost.
            if (Instance == this)
            {
                Instance = null;
            }
        }

        /// <summary>
        /// Handles the open-dialog signal. A missing prefab aborts before input is blocked.
        /// </summary>
        private void OpenDialog(DialogNames dialogName, TransitionContext context)
        {
            GameObject prefab = LoadPrefab(ExternalDependenciesRegistry.Get<IAssetPathProvider<DialogNames>>().GetAssetPath(dialogName), dialogName);
            if (prefab == null)
            {
                return;
            }
            // A null context is replaced with a default one, so later code never receives null.
            context = context ?? new TransitionContext();
            BlockInput();
            // The index is looked up before ClearStack acts, but ClearStack takes precedence over
            // it.
            int open = dialogStack.FindIndex(container => container.BaseDialog.DialogName == dialogName);
            if (context.ClearStack)
            {
                // Closes every dialog and then spawns a fresh instance, even for a dialog that was
                // already open.
                CloseDialogsAbove(-1);
            }
            else if (open >= 0)
            {
                // A dialog already on the stack is returned to, with the new context.
                CloseDialogsAbove(open);
                // Example: with the stack [Home, Shop, Hero], opening Shop closes Hero. Shop is
                // then hidden if it is active, given the new context, and opened again.
                BaseDialog current = CurrentDialog;
                if (current.gameObject.activeSelf)
                {
                    current.Hide();
                }
                current.SetContext(context, dialogName);
                current.Open();
                OnDialogOpened(dialogName);
                return;
            }
            else if (CurrentDialog != null)
            {
                // The previous dialog is only hidden; it stays on the stack for back to return to.
                CurrentDialog.Hide();
            }

            // Spawn takes the instance from the pool, which is why the enabled state is reset
            // next.
            BaseDialog dialog = prefab.Spawn().GetComponent<BaseDialog>();
            // A recycled dialog comes back as a new one does: without the tutorial's mask of its last showing.
            TutorialGameObjectHelper.SetEnabledState(dialog.transform, true);
            dialogStack.Add(new DialogContainer(dialog, prefab));
            dialog.SetContext(context, dialogName);
            dialog.Open();
            OnDialogOpened(dialogName);
        }

        /// <summary>
        /// Tells the tutorial that a screen opened (UIOpened), and when it is the home screen (HomeScreen).
        /// </summary>
        private static void OnDialogOpened(DialogNames dialogName)
        {
            ExecuteTutorialHookSignal hook = SignalRegistry<TutorialHooks>.Get<ExecuteTutorialHookSignal>();
            hook.Dispatch(TutorialHooks.UIOpened);
            if (dialogName == DialogNames.HomeScreen)
            {
                hook.Dispatch(TutorialHooks.HomeScreen);
            }
        }

        /// <summary>
        /// Handles the back signal by reopening the dialog below the top one.
        /// </summary>
        private void CloseDialog()
        {
            int below = dialogStack.Count - 2;
            // Example: with the stack [Home, Map, BattleResult, Reward], below starts at 2, which
            // is BattleResult, so it moves to 1. Reward and BattleResult are closed and Map opens.
            // Because of the below > 0 test, a BattleResult at index 0 is never skipped.
            if (below > 0 && dialogStack[below].BaseDialog.DialogName == DialogNames.BattleResult)
            {
                // A battle's result is shown once: back passes it for the dialog it was opened over.
                below--;
            }
            // With only one dialog, below is -1: a warning is logged and the stack is left as it
            // is.
            if (below < 0)
            {
                Log.Warning(LogCategory.UI, 2, "No dialog to go back to from " + (CurrentDialog != null ? CurrentDialog.DialogName.ToString() : "none"));
                return;
            }
            BlockInput();
            CloseDialogsAbove(below);
            // The reopened dialog keeps the context it had before; no new one is set.
            CurrentDialog.Open();
        }

        /// <summary>
        /// Closes every dialog above the index, working down from the top; an index of -1 closes
        /// them all.
        /// </summary>
        private void CloseDialogsAbove(int index)
        {
            for (int i = dialogStack.Count - 1; i > index; i--)
            {
                BaseDialog dialog = dialogStack[i].BaseDialog;
                // Each dialog is removed before Close runs, so the stack never lists a dialog that
                // is closing.
                dialogStack.RemoveAt(i);
                dialog.Close();
            }
        }

        /// <summary>
        /// Popups stack over the current dialog without hiding it.
        /// </summary>
        private void OpenPopup(PopupNames popupName, TransitionContext context)
        {
            GameObject prefab = LoadPrefab(ExternalDependenciesRegistry.Get<IAssetPathProvider<PopupNames>>().GetAssetPath(popupName), popupName);
            if (prefab == null)
            {
                return;
            }
            BlockInput();
            BasePopup popup = prefab.Spawn().GetComponent<BasePopup>();
            TutorialGameObjectHelper.SetEnabledState(popup.transform, true);
            popups.Add(popup);
            // The callback is set before Open, so a popup that closes at once is still removed
            // from the list.
            popup.OnPopupClosed = OnPopupClosed;
            popup.SetContext(context ?? new TransitionContext(), popupName);
            popup.Open();
        }

        private void OnPopupClosed(BasePopup popup)
        {
            // The callback is cleared so a pooled popup cannot call back for a later showing.
            popups.Remove(popup);
            popup.OnPopupClosed = null;
            SignalRegistry<PopupNames>.Get<ClosedPopupSignal>().Dispatch(popup.PopupName);
        }

        private void ShowMessage(PopupDataVO message)
        {
            // Every message is shown in an OK-only, standard message box with the message's title
            // and text.
            OpenPopup(PopupNames.MessageBox, new MessageBoxContext(MessageBoxTypes.OkOnly, MessageBoxAppearances.Standard, message.Title, message.Text));
        }

        private void OpenScene(SceneNames scene, TransitionContext context)
        {
            // The context is not used. The coroutine runs on this object, which survives the scene
            // change.
            StartCoroutine(LoadScene(scene));
        }

        private IEnumerator LoadScene(SceneNames scene)
        {
            BlockInput();
            SignalRegistry<bool>.Get<ShowLoadingSceneOverlaySignal>().Dispatch(true);
            // Relies on each popup's Close calling OnPopupClosed; otherwise the list never shrinks
            // and this loop never ends.
            while (CurrentPopup != null)
            {
                CurrentPopup.Close();
            }
            CloseDialogsAbove(-1);

            ScenePreloader preloader = new ScenePreloader();
            preloader.PreloadScene(scene);
            while (!preloader.IsComplete)
            {
                // Preloading fills the first half of the progress bar. For example, a preload
                // progress of 0.6 reports 0.3.
                SignalRegistry<float>.Get<UpdateSceneLoadingProgressSignal>().Dispatch(preloader.LoadProgress * 0.5f);
                yield return null;
            }

            AsyncOperation loading = SceneManager.LoadSceneAsync(ExternalDependenciesRegistry.Get<IAssetPathProvider<SceneNames>>().GetAssetPath(scene));
            while (!loading.isDone)
            {
                // The scene load fills the second half. For example, a load progress of 0.4
                // reports 0.7.
                SignalRegistry<float>.Get<UpdateSceneLoadingProgressSignal>().Dispatch(0.5f + loading.progress * 0.5f);
                yield return null;
            }
            SignalRegistry<float>.Get<UpdateSceneLoadingProgressSignal>().Dispatch(1f);

            // The state changes only after loading ends. Scenes other than Home that are not
            // battles leave the application state unchanged.
            CurrentSceneState = scene;
            if (scene == SceneNames.Home)
            {
                ModelRegistry.Get<ApplicationStateModel>().SetApplicationState(ApplicationStates.HOME);
            }
            else if (ModelRegistry.Get<BattleModel>().IsInBattle)
            {
                // A battle's scene is its battle point until the fight starts.
                ModelRegistry.Get<ApplicationStateModel>().SetApplicationState(ApplicationStates.BATTLE_POINT);
            }
            // The scene takes input once it is in, unless a dialog it opens blocks it again.
            SignalRegistry<bool, BlockingSources>.Get<SetInteractiveSignal>().Dispatch(true, BlockingSources.Dialog);
            // Sent after input is re-enabled; the overlay is hidden last.
            SignalRegistry.Get<SceneAsynchronouslyLoadedSignal>().Dispatch();
            SignalRegistry<bool>.Get<ShowLoadingSceneOverlaySignal>().Dispatch(false);
        }

        /// <summary>
        /// The view's prefab; a view this build has no prefab for is logged and not opened.
        /// </summary>
        private static GameObject LoadPrefab(string path, object view)
        {
            // A null or empty path skips the resource load altogether.
            GameObject prefab = string.IsNullOrEmpty(path) ? null : ResourceManager.Get<GameObject>(path);
            if (prefab == null)
            {
                // The path is included in the warning only when one was given.
                Log.Warning(LogCategory.UI, 2, "There is no prefab for " + view + (string.IsNullOrEmpty(path) ? "" : " at " + path));
            }
            return prefab;
        }

        /// <summary>
        /// Blocks input under the Dialog source. Dispatching true with the same source lifts the
        /// block, as LoadScene does.
        /// </summary>
        private static void BlockInput()
        {
            SignalRegistry<bool, BlockingSources>.Get<SetInteractiveSignal>().Dispatch(false, BlockingSources.Dialog);
        }
    }
}
