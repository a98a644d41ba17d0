/*
 * Unity asset that maps integer keys to news configurations through a dictionary subclass with
 * fixed type arguments, which Unity can serialize.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.News.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    public class NewsConfigurationSO : ScriptableObject
    {
        [System.Serializable]
        public class NewsConfigurationDictionary : global::Assets.SerializableDictionary<int, NewsConfigurationVO>
        {
        }

        public NewsConfigurationDictionary NewsConfigurations;
    }
}
