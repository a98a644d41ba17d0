/*
 * Unity asset that holds world configurations in an array that starts empty rather than null.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Config
{
    public class WorldConfigurationsSO : ScriptableObject
    {
        
        public WorldConfigurationVO[] Worlds = new WorldConfigurationVO[]{};
    }
}
