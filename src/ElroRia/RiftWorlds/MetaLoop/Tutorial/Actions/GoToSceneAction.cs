/*
 * Tutorial action that opens a scene and, only once that scene reports it has finished loading
 * asynchronously, opens a dialog in it. PerformAction attaches OnSceneLoaded to the shared
 * scene-loaded signal and then asks for the scene. OnSceneLoaded detaches itself before asking for
 * the dialog, so one PerformAction yields one dialog request.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Loads a scene and opens a dialog in it once it has loaded.
    /// </summary>
    public class GoToSceneAction : BaseTutorialAction
    {
        private readonly SceneNames scene;
        private readonly DialogNames dialog;

        public GoToSceneAction(SceneNames scene, DialogNames dialog)
        {
            this.scene = scene;
            this.dialog = dialog;
        }

        public override void PerformAction()
        {
            // The listener goes on before the scene request is dispatched, so a load that
            // completes during Dispatch is still heard.
            SignalRegistry.Get<SceneAsynchronouslyLoadedSignal>().AddListener(OnSceneLoaded);
            SignalRegistry<SceneNames, TransitionContext>.Get<OpenSceneSignal>().Dispatch(scene, new TransitionContext(true));
        }

        private void OnSceneLoaded()
        {
            SignalRegistry.Get<SceneAsynchronouslyLoadedSignal>().RemoveListener(OnSceneLoaded);
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(dialog, new TransitionContext(true));
        }
    }
}
