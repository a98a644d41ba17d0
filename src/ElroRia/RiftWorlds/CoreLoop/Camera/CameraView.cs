/*
 * Owns the subordinate cameras under this object and runs them each frame once processing is
 * enabled. On enable it registers each child SubordinateCamera with CameraGameObjectProvider and
 * listens for camera switch and ultimate skill finished signals; disable undoes both. Cut requests
 * go to the active camera's cutter, and each cutter's cooldown end is re-raised as
 * CutCooldownFinished.
 */
using System;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Helpers;
using UnityEngine;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;

namespace ElroRia.RiftWorlds.CoreLoop.Camera
{
    public class CameraView : MonoBehaviour
    {
        public event Action CutCooldownFinished;
        /// <summary>
        /// CameraMediator sets this to true at battle start and to false when the drop camera is
        /// activated.
        /// </summary>
        public bool CameraProcessingEnabled { get; set; }

        public void OnEnable()
        {
            SignalRegistry<CameraSet>.Get<CameraViewSwitchSignal>().AddListener(SwitchCamera);
            SignalRegistry<IReactSkillEntity>.Get<UltimateSkillFinishedSignal>().AddListener(OnUltimateSkillFinished);

            InitializeSubordinateCameras();
        }

        public void OnDisable()
        {
            SignalRegistry<CameraSet>.Get<CameraViewSwitchSignal>().RemoveListener(SwitchCamera);
            SignalRegistry<IReactSkillEntity>.Get<UltimateSkillFinishedSignal>().RemoveListener(OnUltimateSkillFinished);

            ResetSubordinateCameras();
        }

        /// <summary>
        /// When an ultimate skill ends, the active camera is returned to its overview through
        /// FinishCameraCut.
        /// </summary>
        private void OnUltimateSkillFinished(IReactSkillEntity skillEntity)
        {
            FinishCameraCut();
        }

        private void OnCutCooldownFinished()
        {
            // Does nothing if no listener has subscribed to CutCooldownFinished.
            CutCooldownFinished?.Invoke();
        }

        public void CutCamera(Transform boneTransform, float duration, bool force)
        {
            CameraGameObjectProvider.Instance.ActiveCamera.CameraCutter.AttachToBone(boneTransform, duration, force);
        }

        public void FinishCameraCut()
        {
            CameraGameObjectProvider.Instance.ActiveCamera.CameraCutter.CutToOverview();
        }

        public void SwitchCamera(CameraSet cameraSet)
        {
            // The cut is ended on the camera that is active before the switch, because
            // ActiveCamera is read before SetActiveSet changes it.
            CameraGameObjectProvider.Instance.ActiveCamera.CameraCutter.CutToOverview();
            CameraGameObjectProvider.Instance.SetActiveSet(cameraSet);
        }

        private void LateUpdate()
        {
            // LateUpdate runs after every Update, so positions written in Update, such as those
            // from CameraSplinePositioner, are in place before the cameras execute. Outside play
            // mode the cameras run regardless of the flag.
            if (CameraProcessingEnabled || !Application.isPlaying)
            {
                CameraGameObjectProvider.Instance.ExecuteCameras();
            }
        }

        private void InitializeSubordinateCameras()
        {
            SubordinateCamera[] completeCameraSet = GetComponentsInChildren<SubordinateCamera>();

            for (int i = 0; i < completeCameraSet.Length; i++)
            {
                // The set is the child's index in GetComponentsInChildren order, so the child
                // cameras must be ordered like the CameraSet values.
                SubordinateCamera subordinateCamera = CameraGameObjectProvider.Instance.CreateCamera(completeCameraSet[i].gameObject, (CameraSet)i);
                subordinateCamera.CameraCutter.CutCooldownFinished += OnCutCooldownFinished;
            }
        }

        private void ResetSubordinateCameras()
        {
            // This walks the same children in the same order and removes the handler from the
            // camera that CreateCamera returns for each one, matching the subscriptions made on
            // enable.
            SubordinateCamera[] completeCameraSet = GetComponentsInChildren<SubordinateCamera>();

            for (int i = 0; i < completeCameraSet.Length; i++)
            {
                SubordinateCamera subordinateCamera = CameraGameObjectProvider.Instance.CreateCamera(completeCameraSet[i].gameObject, (CameraSet)i);
                subordinateCamera.CameraCutter.CutCooldownFinished -= OnCutCooldownFinished;
            }
        }
    }
}
