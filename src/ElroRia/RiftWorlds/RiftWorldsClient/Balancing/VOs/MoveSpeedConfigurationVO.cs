using System;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs
{
    /// <summary>
    /// How fast heroes of a move speed tier walk, in units a second.
    /// </summary>
    [Serializable]
    public class MoveSpeedConfigurationVO
    {
        public MoveSpeeds MoveSpeed;
        public float Speed;
    }
}
