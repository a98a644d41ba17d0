/*
 * Scene-side bridge for the battle UI. On Start it opens the in-game dialog: the playground one
 * with no transition context when PlaygroundModel reports playground mode, otherwise the PVE one
 * with a context that keeps the dialog stack. It then makes sure an EndOfBattleController is
 * attached. Dialogs derived from BattlePhaseDialogBase find this component and call it to apply
 * the configured map, dispatch the drop camera signal, and cast rays from screen points.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI;
using ElroRia.RiftWorlds.CoreLoop.Battle.Controller;
using ElroRia.RiftWorlds.CoreLoop.Camera;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.MetaLoop.WM;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.UI;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI
{
    public class BattleFieldMediator : MonoBehaviour
    {
	    private void Start()
	    {
			if (ModelRegistry.Get<PlaygroundModel>().IsInPlayground)
			{
				SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.PLAYGROUND_INGAME_UI_DIALOG, null);
			}
			else
			{
				SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.PVE_INGAME_UI_DIALOG, new TransitionContext(clearStack: false));
			}

		    gameObject.RequireComponent<EndOfBattleController>();
	    }

	    public void UpdateMap()
	    {
		    // Location and layout both come from the current values of
		    // BattlefieldConfigurationService and are applied to whichever BattleFieldScene is
		    // current.
		    BattleFieldScene.Current.SetLocation(ServiceRegistry.Get<BattlefieldConfigurationService>().CurrentLocation);
		    BattleFieldScene.Current.SetLayout(ServiceRegistry.Get<BattlefieldConfigurationService>().CurrentLayout);
	    }

        public void ActivateDropCamera()
        {
	        SignalRegistry.Get<ActivateDropCameraSignal>().Dispatch();
        }

        public Ray ScreenPointToRay(UnityEngine.Vector2 screenPosition)
        {
            // The active camera is looked up on every call, so rays follow camera switches.
            return CameraGameObjectProvider.Instance.ActiveCamera.Camera.ScreenPointToRay(screenPosition);
        }
    }
}
