using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Signals;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Turns the battle camera's cuts to the heroes off while the tutorial leads a battle (the still
    /// overview), or on again (the cinematic camera).
    /// </summary>
    public class DisableCameraCutsAction : BaseTutorialAction
    {
        private readonly bool disable;

        public DisableCameraCutsAction(bool disable = true)
        {
            this.disable = disable;
        }

        public override void PerformAction()
        {
            SignalRegistry<CameraMode>.Get<ToggleCameraSignal>().Dispatch(disable ? CameraMode.STATIC : CameraMode.GLOBAL);
        }
    }
}
