/*
 * Declares a component with no fields or methods of its own.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Tools.RWCam.Scripts
{
    public class CameraFocusPosition : MonoBehaviour
    {
    }
}
