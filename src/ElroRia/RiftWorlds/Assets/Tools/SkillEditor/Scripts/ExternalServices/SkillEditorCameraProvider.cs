/*
 * Camera service for the skill editor that sets the wrapped camera's culling mask and background.
 * It remembers the mask the camera had when the provider was constructed, so
 * ResetCameraCullingMask can restore it.
 */
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Tools.SkillEditor.Scripts.ExternalServices
{
    public class SkillEditorCameraProvider : ExternalService, ICameraProvider
    {
        public readonly Camera Camera;
        private int defaultCameraCullingMask;

        public SkillEditorCameraProvider(Camera camera)
        {
            this.Camera = camera;
            this.defaultCameraCullingMask = camera.cullingMask;
        }

        public void SetCameraCullingMask(int cullingMask)
        {
            Camera.cullingMask = cullingMask;
        }

        /// <summary>
        /// Shows only a single layer; for example, index 8 gives mask 1 &lt;&lt; 8 = 256.
        /// </summary>
        public void SetCameraCullingMaskByIndex(int layerIndex)
        {
            SetCameraCullingMask(1 << layerIndex);
        }

        public void ResetCameraCullingMask()
        {
            SetCameraCullingMask(defaultCameraCullingMask);
        }

        /// <summary>
        /// SolidColor clearing fills the background with backgroundColor instead of the skybox.
        /// </summary>
        public void SetBlackBackground()
        {
            Camera.clearFlags = CameraClearFlags.SolidColor;
            Camera.backgroundColor = Color.black;
        }

        public void SetSkyboxBackground()
        {
            Camera.clearFlags = CameraClearFlags.Skybox;
        }
        
        /// <summary>
        /// Converts layer names into a bit mask through LayerMask.GetMask and shows only those
        /// layers.
        /// </summary>
        public void SetVisibleLayers(params string[] layerNames)
        {
            this.SetCameraCullingMask(LayerMask.GetMask(layerNames));
        }
    }
}
