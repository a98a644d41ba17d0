using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Tools.RWCam.Scripts
{
    /// <summary>
    /// The camera rig of an ultimate skill's shot. It belongs to the battle's camera setup, not inside a
    /// hero's model.
    /// </summary>
    public class UltimateCamera : MonoBehaviour
    {
    }
}
