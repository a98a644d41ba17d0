/*
 * Free-fly camera for the skill editor. On Start it rebinds ICameraProvider to a
 * SkillEditorCameraProvider that wraps Camera, and makes the audio listener follow this transform.
 * Backspace toggles control mode, which locks and hides the cursor. In control mode the mouse
 * turns the camera and the xAxis, yAxis and zAxis inputs move it.
 */
using ElroRia.RiftWorlds.Assets.Tools.SkillEditor.Scripts.ExternalServices;
using ElroRia.RiftWorlds.Audio;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Tools.SkillEditor.Scripts
{
    public class SkillEditorCameraController : MonoBehaviour
    {
        public Camera Camera;
        public bool ControlCamera;
        public float MoveSpeed = 10f;
        public float RotationSpeedHorizontal = 10f;
        public float RotationSpeedVertical = 10f;

        private float yaw;
        private float pitch;

        private void Start()
        {
            ExternalDependenciesRegistry.Rebind<ICameraProvider>(new SkillEditorCameraProvider(Camera));
            RiftworldsAudioListener.Instance.FollowTarget(transform);
        }
        
        private void Update()
        {
            if (Input.GetKeyUp(KeyCode.Backspace))
            {
                if (ControlCamera)
                {
                    ControlCamera = false;
                    Cursor.lockState = CursorLockMode.None;
                    Cursor.visible = true;
                }
                else
                {
                    ControlCamera = true;
                    Cursor.lockState = CursorLockMode.Locked;
                    Cursor.visible = false;
                }
            }

            if (ControlCamera)
            {
                yaw = yaw + (RotationSpeedHorizontal * Input.GetAxis("Mouse X"));
                // Subtracting Mouse Y makes upward mouse motion tilt the view up. Yaw and pitch
                // keep accumulating with no clamp.
                pitch = pitch - (RotationSpeedVertical * Input.GetAxis("Mouse Y"));
                transform.eulerAngles = new Vector3(pitch, yaw, 0.0f);
                // Unscaled delta time keeps movement working while the editor is paused at time
                // scale 0. Translate moves along the camera's own axes.
                transform.Translate(Input.GetAxis("xAxis") * this.MoveSpeed * Time.unscaledDeltaTime, Input.GetAxis("yAxis") * this.MoveSpeed * Time.unscaledDeltaTime, Input.GetAxis("zAxis") * this.MoveSpeed * Time.unscaledDeltaTime);
            }
        }
    }
}
