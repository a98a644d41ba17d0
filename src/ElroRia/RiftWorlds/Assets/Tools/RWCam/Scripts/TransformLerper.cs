using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Tools.RWCam.Scripts
{
    /// <summary>
    /// Eases its object towards the start transform's position, by the share of the way given a second.
    /// </summary>
    public class TransformLerper : MonoBehaviour
    {
        public Transform StartTransform;
        public float Speed = 3f;

        private void Update()
        {
            if (StartTransform != null)
            {
                transform.position = Vector3.Lerp(transform.position, StartTransform.position, Mathf.Clamp01(Speed * Time.deltaTime));
            }
        }
    }
}
