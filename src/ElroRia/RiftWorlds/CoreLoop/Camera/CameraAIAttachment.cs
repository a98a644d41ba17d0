/*
 * Pairs a camera tether transform with a priority that can be changed later, while InitialPriority
 * keeps the value it was created with.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.CoreLoop.Camera
{
    public class CameraAIAttachment
    {
        public CameraAIAttachment(Transform transform, int initialPriority)
        {
            Transform = transform;
            InitialPriority = initialPriority;
            Priority = initialPriority;
        }

        public Transform Transform { get; private set; }
        public int InitialPriority { get; private set; }
        public int Priority { get; set; }
    }
}
