/*
 * Coordinates the battle camera rig in response to battle signals. When a battle starts, it
 * applies the camera service's active mode, turns on per-frame camera processing in CameraView,
 * and then raises OnCameraStart. CameraSplinePositioner and CameraTargetingComponent handle that
 * event to set up their paths and targets. When the drop camera is requested, it turns processing
 * off and places the orthographic drop camera directly from the battlefield configuration.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using UnityEngine;

namespace ElroRia.RiftWorlds.CoreLoop.Camera
{
    public class CameraMediator : MonoBehaviour
    {
        public static GenericAction OnCameraStart;
        private CameraView cameraView;

        private void Awake()
        {
            cameraView = gameObject.RequireComponent<CameraView>();
            gameObject.RequireComponent<CameraTargetingComponent>();
            gameObject.RequireComponent<CameraAIComponent>();
            gameObject.RequireComponent<CameraSplinePositioner>();
        }

        public void OnEnable()
        {
			SignalRegistry.Get<BattleStartSuccessSignal>().AddListener(OnBattleStart);
			SignalRegistry.Get<ActivateDropCameraSignal>().AddListener(OnActivateDropCamera);
		}

        public void OnDisable()
        {
			SignalRegistry.Get<BattleStartSuccessSignal>().RemoveListener(OnBattleStart);
			SignalRegistry.Get<ActivateDropCameraSignal>().RemoveListener(OnActivateDropCamera);
		}

        private void OnBattleStart()
        {
            SignalRegistry<CameraMode>.Get<ToggleCameraSignal>().Dispatch(ServiceRegistry.Get<CameraService>().GetActiveMode());
            cameraView.CameraProcessingEnabled = true;

            GenericEventHandlerHelper.Fire(OnCameraStart);
        }

        private void OnActivateDropCamera()
        {
            // Processing is turned off first, so CameraView's LateUpdate stops calling
            // ExecuteCameras during play while this method sets the drop camera by hand.
            cameraView.CameraProcessingEnabled = false;
            cameraView.SwitchCamera(CameraSet.Drop);

            BattleFieldConfiguration battleFieldConfiguration = BattleFieldScene.Current.GetCurrentConfiguration();
            var dropCameraConfiguration = battleFieldConfiguration.cameraConfig;

            // Scaling by height over width makes CameraSize the half-width of the view in world
            // units. For CameraSize 10 on a 1920x1080 screen, the orthographic size is 10 * 1080 /
            // 1920 = 5.625, and 5.625 times the 16:9 aspect gives back 10.
            float cameraSize = dropCameraConfiguration.CameraSize * ((float)Screen.height / (float)Screen.width);
            CameraGameObjectProvider.Instance.DropCamera.Camera.orthographic = true;
            CameraGameObjectProvider.Instance.DropCamera.Camera.orthographicSize = cameraSize;
            dropCameraConfiguration.PositionTarget(CameraGameObjectProvider.Instance.DropCamera.Camera.transform);
        }
    }
}
