/*
 * Spins the object about its own Y axis at a steady 20 degrees per second, scaled by frame time.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets
{
    public class Rotater : MonoBehaviour
    {
        private void Update()
        {
            transform.Rotate(new Vector3(0, -Time.deltaTime * 20, 0));
        }
    }
}
