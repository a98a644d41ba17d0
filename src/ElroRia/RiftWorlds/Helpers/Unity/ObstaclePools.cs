/*
 * Holds a list of obstacle group GameObjects assigned in the Inspector.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.RiftWorlds.Helpers.Unity
{
    [System.Serializable]
    public class ObstaclePools : MonoBehaviour
    {
        public List<GameObject> Groups;
    }
}
