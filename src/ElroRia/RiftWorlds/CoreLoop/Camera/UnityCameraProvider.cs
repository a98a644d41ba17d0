/*
 * Implements ICameraProvider by changing the culling mask and background of the subordinate
 * cameras. The first mask change records the active camera's existing mask, so
 * ResetCameraCullingMask can later restore it to every camera.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Model;
using UnityEngine;

namespace ElroRia.RiftWorlds.CoreLoop.Camera
{
    public class UnityCameraProvider : ExternalService, ICameraProvider
    {
        private bool defaultCullingMaskCached;
        private int defaultCameraCullingMask;

        public void SetCameraCullingMask(int cullingMask)
        {
            CameraModel cameraModel = ModelRegistry.Get<CameraModel>();
            SubordinateCamera subordinateCamera = CameraGameObjectProvider.Instance.GetCamera(cameraModel.ActiveSet);

            // Only the first call caches the mask, so later calls and resets keep the mask that
            // was in place before any change.
            if (defaultCullingMaskCached == false)
            {
                defaultCullingMaskCached = true;
                defaultCameraCullingMask = subordinateCamera.Camera.cullingMask;
            }

            // Every camera set from 0 up to the number of CameraSet values gets the same mask, not
            // just the active one.
            var cameraSetCount = System.Enum.GetValues(typeof(CameraSet)).Length;
            for (int i = 0; i < cameraSetCount; i++)
            {
                SubordinateCamera cam = CameraGameObjectProvider.Instance.GetCamera((CameraSet)i);
                cam.Camera.cullingMask = cullingMask;
            }
        }

        public void SetCameraCullingMaskByIndex(int layerIndex)
        {
            // Layer 5 gives the mask 1 << 5 = 32, so the cameras render only that layer.
            SetCameraCullingMask(1 << layerIndex);
        }

        public void SetVisibleLayers(params string[] layerNames)
        {
            SetCameraCullingMask(LayerMask.GetMask(layerNames));
        }

        public void ResetCameraCullingMask()
        {
            // Before any mask has been set there is nothing cached, so the call does nothing.
            if (defaultCullingMaskCached == false)
            {
                return;
            }
            SetCameraCullingMask(defaultCameraCullingMask);
        }

        public void SetBlackBackground()
        {
            // Background changes apply to the active camera only.
            CameraGameObjectProvider.Instance.ActiveCamera.Camera.clearFlags = CameraClearFlags.SolidColor;
            CameraGameObjectProvider.Instance.ActiveCamera.Camera.backgroundColor = Color.black;
        }

        public void SetSkyboxBackground()
        {
            CameraGameObjectProvider.Instance.ActiveCamera.Camera.clearFlags = CameraClearFlags.Skybox;
        }
    }
}
