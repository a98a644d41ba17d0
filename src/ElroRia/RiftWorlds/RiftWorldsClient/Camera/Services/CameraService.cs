using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Camera.Services
{
    /// <summary>
    /// Which battle camera shows: the drop camera while heroes are placed (ActivateDropCameraSignal), and
    /// during the fight the camera of the way of watching chosen (ToggleCameraSignal): the cinematic one,
    /// which cuts to the heroes, or the still overview of the battle.
    /// </summary>
    public class CameraService
    {
        public CameraService()
        {
            SignalRegistry.Get<ActivateDropCameraSignal>().AddListener(() => ModelRegistry.Get<CameraModel>().ActiveSet = CameraSet.Drop);
            SignalRegistry<CameraMode>.Get<ToggleCameraSignal>().AddListener(OnToggleCamera);
        }

        public CameraMode GetActiveMode()
        {
            return ModelRegistry.Get<CameraModel>().ActiveMode;
        }

        /// <summary>
        /// The way of watching the camera button switches to.
        /// </summary>
        public CameraMode getNextMode()
        {
            return GetActiveMode() == CameraMode.GLOBAL ? CameraMode.STATIC : CameraMode.GLOBAL;
        }

        /// <summary>
        /// Whether the camera may cut to the heroes: only the cinematic way of watching does.
        /// </summary>
        public bool IsCuttingEnabled()
        {
            return GetActiveMode() == CameraMode.GLOBAL;
        }

        private void OnToggleCamera(CameraMode mode)
        {
            CameraModel model = ModelRegistry.Get<CameraModel>();
            model.ActiveMode = mode;
            CameraSet set = mode == CameraMode.GLOBAL ? CameraSet.Cinematic : CameraSet.Battle;
            SignalRegistry<CameraSet>.Get<CameraViewSwitchSignal>().Dispatch(set);
            model.ActiveSet = set;
        }
    }
}
