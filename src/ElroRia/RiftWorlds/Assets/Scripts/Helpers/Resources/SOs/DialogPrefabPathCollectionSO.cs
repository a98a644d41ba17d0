/*
 * Maps each DialogNames value to a prefab path string, edited in the Inspector and returned by
 * GetCollection.
 */
using Assets;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.SOs
{
    public class DialogPrefabPathCollectionSO : ScriptableObject, ICollectionScriptableObject<DialogNames, string>
    {
        [System.Serializable]
        public class StringAtlas : AssetCollection<DialogNames, string>.Serialized { }

        public StringAtlas Entries = new StringAtlas();

        /// <summary>
        /// Returns the field by reference, so the caller and this asset share one map.
        /// </summary>
        public SerializableDictionary<DialogNames, string> GetCollection()
        {
            return Entries;
        }
    }
}
