/*
 * Maps string keys to string values in an Inspector-edited asset and returns that map from
 * GetCollection.
 */
using Assets;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.SOs
{
    public class StringStringCollectionSO : ScriptableObject, ICollectionScriptableObject<string, string>
    {
        [System.Serializable]
        public class StringAtlas : AssetCollection<string, string>.Serialized { }

        /// <summary>
        /// Created at declaration so a new asset begins with an empty map.
        /// </summary>
        public StringAtlas Entries = new StringAtlas();

        public SerializableDictionary<string, string> GetCollection()
        {
            return Entries;
        }
    }
}
