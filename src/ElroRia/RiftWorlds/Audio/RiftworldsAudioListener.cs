using UnityEngine;

namespace ElroRia.RiftWorlds.Audio
{
    /// <summary>
    /// The place the game is heard from. Lives on its own object, kept across scene loads, that
    /// follows the active camera; battle sounds are weighed by their distance to it. (The engine's
    /// AudioListener component belongs on this object; the engine stand-in has none, as it sounds
    /// nothing.)
    /// </summary>
    public class RiftworldsAudioListener : MonoBehaviour
    {
        private static RiftworldsAudioListener instance;

        private Transform followTarget;

        public static RiftworldsAudioListener Instance
        {
            get
            {
                // Created on first access and kept across scene loads.
                if (instance == null)
                {
                    GameObject go = new GameObject("RiftworldsAudioListener");
                    instance = go.AddComponent<RiftworldsAudioListener>();
                    DontDestroyOnLoad(go);
                }
                return instance;
            }
        }

        /// <summary>
        /// Where the listener is: the followed target's position, or where it was last while the
        /// target is gone.
        /// </summary>
        public Vector3 Location
        {
            get { return followTarget != null ? followTarget.position : transform.position; }
        }

        /// <summary>
        /// The listener moves with the target from now on, usually the active camera.
        /// </summary>
        public void FollowTarget(Transform target)
        {
            followTarget = target;
            MoveToTarget();
        }

        private void LateUpdate()
        {
            MoveToTarget();
        }

        private void MoveToTarget()
        {
            if (followTarget != null)
            {
                transform.position = followTarget.position;
                transform.rotation = followTarget.rotation;
            }
        }
    }
}
