/*
 * Holds one serializable set of hero height, camera Z position and camera X rotation.
 */
using System;

namespace ElroRia.RiftWorlds.MetaLoop.HomeScreen
{
    [Serializable]
    public class CameraTransitionPoint
    {
        public float HeroHeight;
        public float CameraPositionZ;
        public float CameraRotateX;
    }
}
