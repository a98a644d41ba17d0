/*
 * Unity asset that maps integer keys to point event configurations.
 */
using System;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    public class PointEventConfigurationSO : ScriptableObject
    {
        [Serializable]
        public class PointEventConfigurationDictionary : global::Assets.SerializableDictionary<int, PointEventConfigurationVO>
        {
        }

        /// <summary>
        /// Created inline, so a freshly made asset starts with an empty map rather than null.
        /// </summary>
        public PointEventConfigurationDictionary PointEventConfigurations = new PointEventConfigurationDictionary();
    }
}
